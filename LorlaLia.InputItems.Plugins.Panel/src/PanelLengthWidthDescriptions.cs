/*
 * Formats a panel's four edge material names into one localised text, with a dash for any edge
 * whose name is null or empty.
 */
using LorlaLia.Languages.Properties;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public static class PanelLengthWidthDescriptions
    {
        public static string GetDescription(string l1, string l2, string w1, string w2)
        {
            // The dash is also passed as the first format argument, followed by length 1, length
            // 2, width 1 and width 2.
            return string.Format(Resources.PanelSizeDescription,
                                 Resources.Dash, GetMaterialName(l1), GetMaterialName(l2),
                                 GetMaterialName(w1), GetMaterialName(w2));
        }

        private static string GetMaterialName(string name)
        {
            return string.IsNullOrEmpty(name) ? Resources.Dash : name;
        }
    }
}
