/*
 * Holds one parsed CSV row: its position number and the cells it was split into, both settable
 * after construction.
 */
using System.Collections.Generic;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvRow : ICsvRow
    {

        private int _index;
        /// <summary>
        /// Stored as given; the factory passes a materialised list.
        /// </summary>
        private IEnumerable<string> _cells;

        public CsvRow(int index, IEnumerable<string> cells)
        {
            Index = index;
            Cells = cells;
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public IEnumerable<string> Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }
    }

}
