/*
 * Checks a CSV header row against a set of ICsvColumn definitions and returns strings for the
 * columns it finds missing.
 */
using System.Collections.Generic;
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Materials.Interfaces.Csv
{
    public interface ICsvMissingColumnDeterminer
    {
        IEnumerable<string> DetermineMissingColumns(List<string> headerRowCells, IEnumerable<ICsvColumn> csvColumns);
    }
}
