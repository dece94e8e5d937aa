/*
 * Splits a whole text block into an indexable list of row strings.
 */
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces
{
    /// <summary>
    /// Used for splitting rows.
    /// </summary>
    public interface IRowSplitter
    {
        IList<string> Split(string data);
    }
}
