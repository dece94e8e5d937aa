/*
 * Turns raw row strings into ICsvRow objects, building the header row separately from the data
 * rows, which come back together as one ICsvRows collection.
 */
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICsvRowFactory
    {
        /// <summary>
        /// Generates a collection of ICSVRows from a collection of raw data rows in string format.
        /// </summary>
        /// <returns>ICSVRows</returns>
        ICsvRows GenerateCsvRows(IEnumerable<string> dataRows);

        /// <summary>
        /// Generates a CSVRow from raw data in string format.
        /// </summary>
        ICsvRow GenerateHeaderRow(string headerRow);
    }
}
