/*
 * Contract for two file operations: deleting a file from disk, and making a temporary copy of a
 * named file, which returns a string.
 */
using System.Linq;

namespace LorlaLia.Interfaces.ImportExport
{
    public interface IFileExtensions
    {
        /// <summary>
        /// Removes file from disk.
        /// </summary>
        void RemoveFile(string file);

        /// <summary>
        /// Creates a temp copy of the given filename.
        /// </summary>
        string CreateTempCopy(string fileName);
    }
}
