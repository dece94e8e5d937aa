/*
 * Observable collection of CSV rows, so bound views see each refill.
 */
using System.Collections.ObjectModel;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Csv
{
    public class CsvRows : ObservableCollection<ICsvRow>, ICsvRows
    {
    }
}
