/*
 * Splits one pasted clipboard row into its cells at the tabs, as spreadsheets and the input item
 * plug-ins write them.
 */
using System.Collections.Generic;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Measurements.Strings;

namespace LorlaLia.ImportExport.Clipboard
{
    public class CellSplitterClipboard : ICellSplitterClipboard
    {
        private const char Tab = '\t';

        public IEnumerable<string> Split(string row)
        {
            return row.RemoveEndOfLineCharacters().Split(Tab);
        }
    }
}
