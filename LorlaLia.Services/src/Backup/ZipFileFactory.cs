/*
 * Builds an in-memory zip archive that holds a folder's contents at the archive root, for the
 * caller to save.
 */
using Ionic.Zip;

namespace LorlaLia.Services.Backup
{
    public class ZipFileFactory
    {
        public ZipFileFactory()
        {
        }

        public ZipFile Create(string directoryToAdd)
        {
            var zipFile = new ZipFile();
            zipFile.AddDirectory(directoryToAdd);
            return zipFile;
        }
    }
}
