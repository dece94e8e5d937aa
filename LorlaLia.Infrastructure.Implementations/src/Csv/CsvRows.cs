/*
 * An observable collection of parsed CSV rows with no members of its own.
 */
using System.Collections.ObjectModel;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvRows : ObservableCollection<ICsvRow>, ICsvRows
    {

    }

}
