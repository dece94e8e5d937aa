/*
 * One parsed row: its zero-based position and its cell strings, both settable so a factory can
 * fill them after construction.
 */
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICsvRow
    {
        /// <summary>
        /// Zero based index of the row in the data  
        /// </summary>
        int Index { get; set; }
        
        /// <summary>
        /// The raw data of the row.
        /// </summary>
        IEnumerable<string> Cells { get; set; }
    }
}
