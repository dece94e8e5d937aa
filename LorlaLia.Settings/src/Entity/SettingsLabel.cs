/*
 * Holds a label's height, width and four padding values as plain settable integers, with no range
 * or sign checks.
 */
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsLabel : ISettingsLabel
    {
        public int LabelHeight { get; set; }

        public int LabelWidth { get; set; }

        public int LabelPaddingLeft { get; set; }

        public int LabelPaddingRight { get; set; }

        public int LabelPaddingTop { get; set; }

        public int LabelPaddingBottom { get; set; }
    }
}
