/*
 * A CSV row is data when something is left once its delimiters are taken out; a row of empty cells
 * such as ",,," is not.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.ImportExport.Csv
{
    public class RowComparisonCsv : IRowComparisonCsv
    {
        public bool IsDataRow(string row, IEnumerable<string> delimiter)
        {
            var content = delimiter.Where(d => !string.IsNullOrEmpty(d)).Aggregate(row ?? string.Empty, (text, d) => text.Replace(d, string.Empty));
            return content.Trim().Length > 0;
        }
    }
}
