/*
 * Creates folders on demand, either a given folder or the folder that would hold a given file, and
 * does nothing when it already exists.
 */
namespace LorlaLia.Services
{
    using System.IO;
    using global::Services.Interfaces;

    public class DirectoryExists : IDirectoryExists
    {
        public DirectoryExists()
        {
        }

        public void EnsureDirectoryExists(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        public void EnsureFileParentDirectoryExists(string fileName)
        {
            // For example, C:\Data\Sheets\a.xml yields C:\Data\Sheets; CreateDirectory also
            // creates any missing parent folders.
            var fileDirectory = Path.GetDirectoryName(fileName);
            if (Directory.Exists(fileDirectory)) return;
            Directory.CreateDirectory(fileDirectory);
        }
    }
}
