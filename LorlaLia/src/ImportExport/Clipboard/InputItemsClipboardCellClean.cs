/*
 * A cell as read from a pasted or imported row, without the spaces and double quotes around it.
 */
using LorlaLia.Interfaces.Clipboard;

namespace LorlaLia.ImportExport.Clipboard
{
    public class InputItemsClipboardCellClean : IInputItemsClipboardCellClean
    {
        public string Execute(string cell)
        {
            return (cell ?? string.Empty).Trim().Trim('"');
        }
    }
}
