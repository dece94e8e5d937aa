/*
 * Declares one contract with two ways of guaranteeing a folder is present.
 */
namespace Services.Interfaces
{
    public interface IDirectoryExists
    {
        /// <summary>
        /// Ensures that the directory exists.
        /// If it does not, then this method will create it.
        /// If it does, then this method will do nothing.
        /// </summary>
        void EnsureDirectoryExists(string directoryPath);

        /// <summary>
        /// Takes a file path; the folder containing that file is the one ensured.
        /// </summary>
        void EnsureFileParentDirectoryExists(string fileName);
    }
}
