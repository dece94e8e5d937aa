using iTextSharp.text;

namespace LorlaLia.ReportsInputReport
{
    /// <summary>
    /// The input report's layout values: paddings and spacings in points, header row counts and
    /// the fonts of the info block, in the measures the sibling reports use.
    /// </summary>
    internal static class SettingsResources
    {
        internal const float InputReport_InputItemsTable_HeaderCell_PaddingTop = 3f;
        internal const float InputReport_InputItemsTable_HeaderCell_PaddingRight = 2f;
        internal const float InputReport_InputItemsTable_HeaderCell_PaddingBottom = 3f;
        internal const float InputReport_InputItemsTable_HeaderCell_PaddingLeft = 2f;
        internal const float InputReport_InputItemsTable_InputItem_PaddingTop = 3f;
        internal const float InputReport_InputItemsTable_InputItem_PaddingRight = 2f;
        internal const float InputReport_InputItemsTable_InputItem_PaddingBottom = 3f;
        internal const float InputReport_InputItemsTable_InputItem_PaddingLeft = 2f;
        internal const float InputReport_InputIcons_InputItem_PaddingLeft = 0f;
        internal const float InputReport_InputIcons_InputItem_PaddingRight = 0f;

        /// <summary>
        /// The eight spacer rows, the title and the column headings repeat on every page.
        /// </summary>
        internal const int InputReport_InputItemsTable_HeaderRowCount = 10;

        internal const float InputReport_InfoBlockTable_SpacingBefore = 0f;
        internal const int InputReport_InfoBlockTable_HeaderRowCount = 0;
        internal const float InputReport_InfoBlockTable_SpacingAfter = 0f;
        internal const float InputReport_InfoBlockTable_Cell_PaddingTop = 0f;
        internal const float InputReport_InfoBlockTable_Cell_PaddingRight = 0f;
        internal const float InputReport_InfoBlockTable_Cell_PaddingBottom = 10f;
        internal const float InputReport_InfoBlockTable_Cell_PaddingLeft = 0f;
        internal const float InputReport_InfoBlockTable_HeaderFontSize = 14f;
        internal const float InputReport_InfoBlockTable_HeaderLabelSize = 8f;
        internal const int InputReport_InfoBlockTable_HeaderLabelStyle = Font.NORMAL;
        internal const float InputReport_InfoBlockTable_HeaderTextSize = 8f;
        internal const int InputReport_InfoBlockTable_HeaderTextStyle = Font.NORMAL;
    }
}
