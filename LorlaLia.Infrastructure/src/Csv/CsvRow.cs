/*
 * Holds one parsed CSV row: its position number and the text of its cells.
 */
using System.Collections.Generic;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Csv
{
    public class CsvRow : ICsvRow
    {
        public CsvRow(int index, IEnumerable<string> cells)
        {
            Index = index;
            Cells = cells;
        }

        public int Index { get; set; }
        public IEnumerable<string> Cells { get; set; }
    }
}
