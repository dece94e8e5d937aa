namespace LorlaLia.Core.Interfaces
{
    public enum DrawingPieceSymbolOption
    {
        Numeric,
        Alphabetical,
        PanelName,
        PanelNameAndGroupName
    }
}
