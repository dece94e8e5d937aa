/*
 * Picks the identifier cell out of a row of imported cells and returns it after running it through
 * the clipboard cell cleaner.
 */
namespace LorlaLia.ImportExport
{
    using LorlaLia.InputItems.Interfaces;
    using LorlaLia.Interfaces.Clipboard;
    using System.Collections.Generic;
    using System.Linq;

    public class IdentifyJobInputItemFromUniqueIdentifier : IIdentifyJobInputItemFromUniqueIdentifier
    {
        /// <summary>
        /// When the first cell cleans to the GLASS type name, the row counts as keyed and column 0
        /// holds the identifier. Otherwise column 18 is used.
        /// </summary>
        private const int IDENTIFYIERCOLUMNWITHKEY = 0;
        private const int IDENTIFYIERCOLUMNWITHOUTKEY = 18;

        private readonly IInputItemsClipboardCellClean _cellClean;

        public IdentifyJobInputItemFromUniqueIdentifier(IInputItemsClipboardCellClean cellClean)
        {
            _cellClean = cellClean;
        }

        public string Identify(IEnumerable<string> data, int index)
        {
            // An index past the end gives an empty string instead of an exception. For example, a
            // row of 18 cells fails the check for index 18, because 18 < 19.
            if (!ColumnExists(data, index))
                return string.Empty;

            return GetCleaned(data, index);
        }

        private bool ColumnExists(IEnumerable<string> dataWithKey, int columnIndex)
        {
            return dataWithKey.Count() >= columnIndex + 1;
        }

        private string GetCleaned(IEnumerable<string> dataWithKey, int columnIndex)
        {
            return _cellClean.Execute(dataWithKey.ElementAt(columnIndex));
        }

        /// <summary>
        /// Unlike Identify, there is no length check here, so an empty row makes ElementAt throw.
        /// </summary>
        public int GetIdentifierColumn(IEnumerable<string> cells)
        {
            return _cellClean.Execute(cells.ElementAt(IDENTIFYIERCOLUMNWITHKEY)) == JobInputItemTypes.GLASS.ToString()
                       ? IDENTIFYIERCOLUMNWITHKEY
                       : IDENTIFYIERCOLUMNWITHOUTKEY;
        }
    }
}
