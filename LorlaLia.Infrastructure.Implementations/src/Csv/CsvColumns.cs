/*
 * An observable list of CSV columns that raises change notifications when it is edited.
 */
using System.Collections.ObjectModel;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvColumns : ObservableCollection<ICsvColumn>, ICsvColumns
    {
    }
}
