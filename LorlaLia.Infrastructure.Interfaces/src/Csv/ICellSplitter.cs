/*
 * Declares how one text row is split into cell strings; the delimiter is not a parameter, so each
 * implementation carries its own.
 */
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICellSplitter
    {
        /// <summary>
        /// Returns a IEnumerable{string} split from a string delimited by delimiter.
        /// </summary>
        /// <param name="row"> The row to split</param>
        /// <returns>A IEnumerable{string}</returns>
        IEnumerable<string> Split(string row);
    }
}
