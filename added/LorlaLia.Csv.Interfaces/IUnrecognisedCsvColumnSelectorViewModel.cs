namespace LorlaLia.Csv.Interfaces
{
    public interface IUnrecognisedCsvColumnSelectorViewModel
    {
        bool DialogResult { get; }

        UnmappedColumnsData ResolvedUnmappedData { get; }
    }
}
