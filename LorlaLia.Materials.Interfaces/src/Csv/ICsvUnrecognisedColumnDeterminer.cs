/*
 * Checks a CSV header row against ICsvColumn definitions and returns, as a list, the header cells
 * that match none of them.
 */
using System.Collections.Generic;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Materials.Interfaces.Csv
{
    public interface ICsvUnrecognisedColumnDeterminer
    {
        List<string> DetermineUnrecognisedColumns(List<string> headerRowCells, List<ICsvColumn> csvColumns);
    }
}
