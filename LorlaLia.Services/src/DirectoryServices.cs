/*
 * Makes sure folders exist and tests whether one accepts new files, passing every disk operation
 * to the injected file system. The parent-folder check takes the folder from a file path and
 * reuses the folder check.
 */
using System.IO;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Services
{
    public class DirectoryServices : IDirectoryServices
    {
        private readonly ILorlaLiaFileSystem _fileSystem;

        public DirectoryServices(ILorlaLiaFileSystem lorlaLiaFileSystem)
        {
            _fileSystem = lorlaLiaFileSystem;
        }

        public bool EnsureDirectoryExists(string path)
        {
            if (!this._fileSystem.DirectoryExists(path))
            {
                this._fileSystem.CreateDirectory(path);
            }

            // Checks again after creating, so the result shows the folder's real state, not just
            // that creation was tried.
            return this._fileSystem.DirectoryExists(path);
        }

        public bool EnsureFileParentDirectoryExists(string fileName)
        {
            var directory = this._fileSystem.GetDirectoryName(fileName);
            return this.EnsureDirectoryExists(directory);
        }

        public bool IsDirectoryWritable(string path)
        {
            try
            {
                var file = this._fileSystem.CombinePath(path, Path.GetRandomFileName());
                // Creates a throwaway, randomly named file that is deleted on close; any
                // exception, whatever its cause, means not writable.
                using (
                    this._fileSystem.CreateFile(
                        file,
                        1,
                        FileOptions.DeleteOnClose))
                { }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
