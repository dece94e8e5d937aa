/*
 * An enumerable set of import columns that can reset its indexes, limit the available indexes,
 * look up a column by type, and guess the column order from cells.
 */
using System.Collections.Generic;

namespace LorlaLia.Settings.Interfaces
{
    public interface IImportColumns : IEnumerable<IImportColumn>
    {
        void SetDefaultColumnIndexes();
        void SetAvailableIndexes(IEnumerable<string> availableIndexes);
        int GetIndexForColumnType(ImportColumnType type);
        void AutoDectectColumnOrder(IEnumerable<string> cells);  
    }
}
