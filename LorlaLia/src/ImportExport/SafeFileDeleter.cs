/*
 * Deletes a file that is no longer needed, such as the temporary copy of an imported file; a file
 * that is gone already or still held by another program is left alone.
 */
using System.IO;

namespace LorlaLia.ImportExport
{
    public interface ISafeFileDeleter
    {
        void Delete(string file);
    }

    public class SafeFileDeleter : ISafeFileDeleter
    {
        public void Delete(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch (IOException)
            {
            }
            catch (System.UnauthorizedAccessException)
            {
            }
        }
    }
}
