namespace LorlaLia.Domain.GeneratedItems
{
    /// <summary>
    /// The stored IInputItemPanelSettings.PieceEdgingType code: 0 leaves the edging thickness out
    /// of the cut length, 1 counts it in.
    /// </summary>
    public enum PanelEdgingOptions
    {
        IncludeEdgeNotExcludeInCutList = 0,
        IncludeEdgeInCutLength = 1,
    }
}
