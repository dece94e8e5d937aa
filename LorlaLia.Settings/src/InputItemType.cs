/*
 * Lists the kinds of input item, with NotSelected first as the default value.
 */
namespace LorlaLia.Settings
{
    public enum InputItemType
    {
        NotSelected,
        Panel,
        Edging,
        Hardware,
        Prompt
    }
}
