/*
 * Reads identifiers out of a pasted clipboard row, given as a sequence of cell strings, and passes
 * each cell through the injected cleaner before use. GetIdentifierColumn picks the identifier
 * column from the row's first cell, and Identify reads the cleaned cell at an index, returning
 * empty when the row is too short.
 */
namespace LorlaLia.Clipboard
{
    using System.Collections.Generic;
    using System.Linq;

    using LorlaLia.Interfaces.Clipboard;
    using LorlaLia.Settings;

    public class IdentifyJobInputItemFromUniqueIdentifier : IIdentifyJobInputItemFromUniqueIdentifier
    {
        private const int _IdentifierColumn = 0;
        
        private const int ResourceColumn = 18;

        private readonly IInputItemsClipboardCellClean _cellClean;

        public IdentifyJobInputItemFromUniqueIdentifier(IInputItemsClipboardCellClean cellClean)
        {
            this._cellClean = cellClean;
        }

        public string Identify(IEnumerable<string> data, int index)
        {
            if (!this.IsHeightAvailable(data, index))
            {
                return string.Empty;
            }

            return this.GetIdentifierFromColumn(data, index);
        }

        private bool IsHeightAvailable(IEnumerable<string> data, int index)
        {
            // True when index falls inside the row: with 3 cells, index 2 passes (3 >= 3) and
            // index 3 fails.
            return data.Count() >= index + 1;
        }

        private string GetIdentifierFromColumn(IEnumerable<string> data, int index)
        {
            return this._cellClean.Execute(data.ElementAt(index));
        }

        public int GetIdentifierColumn(IEnumerable<string> cells)
        {
            // If the cleaned first cell equals the Resources.Resource text, the identifier is in
            // column 0, otherwise in column 18; cells must hold at least one element.
            return this._cellClean.Execute(cells.ElementAt(0)) == Resources.Resource ? _IdentifierColumn : ResourceColumn;
        }
    }
}
