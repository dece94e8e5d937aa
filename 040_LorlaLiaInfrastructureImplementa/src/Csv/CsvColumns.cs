using System.Collections.ObjectModel;
using LorlaLia.Infrastructure.Xaml.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvColumns : ObservableCollection<ICsvColumn>, ICsvColumns
    {
    }
}
