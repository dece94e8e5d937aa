/*
 * Holds the label size and the padding on each side, all as ints.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLabel
    {
        int LabelHeight { get; set; }
        int LabelWidth { get; set; }
        int LabelPaddingLeft { get; set; }
        int LabelPaddingRight { get; set; }
        int LabelPaddingTop { get; set; }
        int LabelPaddingBottom { get; set; }
    }
}
