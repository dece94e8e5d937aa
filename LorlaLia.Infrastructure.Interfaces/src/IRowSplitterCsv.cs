/*
 * Row splitter that can also extract the header row from raw data.
 */
namespace LorlaLia.Infrastructure.Interfaces
{
    public interface IRowSplitterCsv : IRowSplitter
    {
        string GetHeaderRow(string data);
    }
}
