/*
 * Observable collection of CSV columns, so bound views see adds and clears.
 */
using System.Collections.ObjectModel;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Csv
{
    public class CsvColumns : ObservableCollection<ICsvColumn>, ICsvColumns
    {
    }
}
