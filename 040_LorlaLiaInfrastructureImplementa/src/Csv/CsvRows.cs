using System.Collections.ObjectModel;
using LorlaLia.Infrastructure.Xaml.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvRows : ObservableCollection<ICsvRow>, ICsvRows
    {

    }

}
