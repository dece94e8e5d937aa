/*
 * Models one recent-file menu entry, using the constructor's string as both the displayed header
 * and the file path.
 */
namespace LorlaLia.Menu
{
    public class MenuRecentFileItemViewModel
    {
        public MenuRecentFileItemViewModel(string header)
        {
            Header = header;
            FilePath = header;
        }

        public string Header { get; private set; }

        public string FilePath { get; private set; }
    }
}
