/*
 * Implementations return a string for an index into a sequence of cell data, and find an int
 * column position within a sequence of cells.
 */
using System.Collections.Generic;

namespace LorlaLia.Interfaces.Clipboard
{
    public interface IIdentifyJobInputItemFromUniqueIdentifier
    {
        string Identify(IEnumerable<string> data,
                         int index);

        int GetIdentifierColumn(IEnumerable<string> cells);
    }
}
