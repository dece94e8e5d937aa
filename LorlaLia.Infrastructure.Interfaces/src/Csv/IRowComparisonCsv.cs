/*
 * Row comparison for rows read from a CSV file.
 */
namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface IRowComparisonCsv : IRowComparison
    {
    }
}
