namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// One cell of an item's row in a report, with its column header and width.
    /// </summary>
    public interface IReportColumn
    {
        string ColumnHeader { get; }
        float HeaderWidth { get; }
        string Value { get; }
    }
}
