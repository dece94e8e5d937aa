/*
 * Checks each expected CSV column name against the header row cells and returns the names with no
 * exact, case-sensitive match, in the order the columns are given.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Materials.Interfaces.Csv;

namespace LorlaLia.Materials.Csv
{
    public class CsvMissingColumnDeterminer : ICsvMissingColumnDeterminer
    {
        public IEnumerable<string> DetermineMissingColumns(List<string> headerRowCells,
            IEnumerable<ICsvColumn> csvColumns)
        {
            var missingColumns = new List<string>();
            foreach (var columnConversion in csvColumns)
            {
                bool header_found = false;

                // The loop keeps scanning after a match, so duplicate header cells have no effect.
                for (var j = 0; j < headerRowCells.Count(); j++)
                {
                    switch (headerRowCells[j] == columnConversion.Name)
                    {
                        case true:
                            header_found = true;
                            break;
                    }
                }
                if (!header_found)
                    missingColumns.Add(columnConversion.Name);
            }

            // The list is empty when every column is found; if the header row is empty, every
            // column name is returned.
            return missingColumns;
        }
    }
}
