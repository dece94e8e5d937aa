namespace LorlaLia.Reports.LabelReport
{
    /// <summary>
    /// The fixed texts a label joins its values with; the barcode delimiter is the start and stop
    /// character of the 3 of 9 barcode font.
    /// </summary>
    internal static class LorlaLiaTextConstants
    {
        public const string Empty = "";
        public const string Space = " ";
        public const string NewLine = "\n";
        public const string Separator = " ";
        public const string BarcodeDelimiter = "*";
    }
}
