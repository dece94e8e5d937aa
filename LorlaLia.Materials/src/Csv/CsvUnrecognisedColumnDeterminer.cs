using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Materials.Interfaces.Csv;

namespace LorlaLia.Materials.Csv
{
    public class CsvUnrecognisedColumnDeterminer : ICsvUnrecognisedColumnDeterminer
    {
        /// <summary>
        /// Returns each header cell that matches no expected column name exactly, in header order.
        /// </summary>
        public List<string> DetermineUnrecognisedColumns(List<string> headerRowCells, List<ICsvColumn> csvColumns)
        {
            return headerRowCells.Where(cell => csvColumns.All(column => column.Name != cell)).ToList();
        }
    }
}
