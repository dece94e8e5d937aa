/*
 * The text on the clipboard, read afresh on every call.
 */
using LorlaLia.Interfaces.Clipboard;

namespace LorlaLia.ImportExport.Clipboard
{
    public class DataSourceClipboard : IDataSourceClipboard
    {
        public bool IsEmpty()
        {
            return !System.Windows.Clipboard.ContainsText();
        }

        public string GetData()
        {
            return System.Windows.Clipboard.GetText();
        }
    }
}
