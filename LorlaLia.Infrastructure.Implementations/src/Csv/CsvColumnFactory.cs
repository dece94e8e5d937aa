/*
 * Creates a new CsvColumn from the given index and name each time CreateCsvColumn is called.
 */
using LorlaLia.Infrastructure.Xaml.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvColumnFactory : ICsvColumnFactory
    {
        public ICsvColumn CreateCsvColumn(string index, string name)
        {
            return new CsvColumn(index, name);
        }
    }
}
