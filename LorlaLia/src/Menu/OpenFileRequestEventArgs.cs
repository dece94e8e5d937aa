/*
 * A request to open a job file from the File menu: the file, whether to optimise it once it is
 * open, and a tag naming the menu entry it came from.
 */
namespace LorlaLia.Menu
{
    public class OpenFileRequestEventArgs
    {
        public OpenFileRequestEventArgs(string filename, bool optimize, string source)
        {
            Filename = filename;
            Optimize = optimize;
            Source = source;
        }

        public string Filename { get; }

        public bool Optimize { get; }

        public string Source { get; }
    }
}
