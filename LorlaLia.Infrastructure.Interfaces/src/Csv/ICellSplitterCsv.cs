/*
 * Cell splitter for CSV rows, made by ICellSplitterCsvFactory from the CSV settings.
 */
namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICellSplitterCsv : ICellSplitter
    {
    }
}
