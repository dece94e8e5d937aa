/*
 * Enumerable column collection whose contract allows only clearing and appending, with no
 * single-item removal or indexed access.
 */
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces.Csv
{
	public interface ICsvColumns : IEnumerable<ICsvColumn>
	{
        /// <summary>
        /// Clears the CsvColumns collection. 
        /// </summary>
		void Clear();

        /// <summary>
        /// Add a CsvColumn to the CsvColumns collection. 
        /// </summary>
		void Add(ICsvColumn column);
	}
}
