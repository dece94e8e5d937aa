using LorlaLia.DataFiles.Interfaces;
using LorlaLia.Infrastructure.Xaml.Interfaces.Csv;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvColumnsFactory : ICsvColumnsFactory
    {
        private readonly ICsvColumns csvColumns;

        public CsvColumnsFactory(ICsvColumns csvColumns)
        {
            this.csvColumns = csvColumns;
        }

        public ICsvColumns GenerateCsvColumns(ICsvImportColumns csvImportColumns, IEnumerable<string> indexes)
        {
            this.csvColumns.Clear();
            foreach (var index in indexes)
            {
                if (index != CsvIndexes.NotSet)
                {
                    this.csvColumns.Add(
                        csvImportColumns.Any(x => x.Index == index)
                            ? new CsvColumn(index, csvImportColumns.First(x => x.Index == index).Name)
                            : new CsvColumn(index, "Column " + (index + 1)));
                }
            }

            return this.csvColumns;
        }
    }
}
