/*
 * Declares a parameterless factory method that produces an ICellSplitterCsv.
 */
namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICellSplitterCsvFactory
    {
        ICellSplitterCsv Create();
    }
}
