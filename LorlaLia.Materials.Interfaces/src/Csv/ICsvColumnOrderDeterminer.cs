/*
 * Takes a CSV header row and returns nothing, so any column indexes it works out must be kept by
 * the implementing object for later use.
 */
using System.Collections.Generic;

namespace LorlaLia.Materials.Interfaces.Csv
{
    public interface ICsvColumnOrderDeterminer
    {
        void DetermineColumnIndexes(IEnumerable<string> headerRowCells);
    }
}
