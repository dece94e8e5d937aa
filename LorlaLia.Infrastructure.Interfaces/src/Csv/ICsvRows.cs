/*
 * Enumerable row collection that callers can only clear or append to, matching ICsvColumns for
 * columns.
 */
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICsvRows : IEnumerable<ICsvRow>
    {
        /// <summary>
        /// Clears the CSVRows collection. 
        /// </summary>
		void Clear();

        /// <summary>
        /// Add a CsvRow to the CsvRows collection. 
        /// </summary>
		void Add(ICsvRow row);
    }
}
