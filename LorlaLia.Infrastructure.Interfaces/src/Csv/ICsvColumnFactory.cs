/*
 * Declares how a column collection is built from the import columns and the index strings
 * available in the data.
 */
using LorlaLia.Settings.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICsvColumnFactory
    {
        /// <summary>
        /// Generate the covered CsvColumns
        /// </summary>
        ICsvColumns GenerateCsvColumns(IImportColumns importColumns, IEnumerable<string> indexes);
    }
}
