namespace LorlaLia.Infrastructure.Globalization
{
    /// <summary>
    /// DXF layer names. Cut lines go on the layer whose lines the cut DXF renderer pulls back off the sheet trim.
    /// </summary>
    internal static class Strings
    {
        public const string DxfLayerOuterBoundary = "SliceCenter";
    }
}
