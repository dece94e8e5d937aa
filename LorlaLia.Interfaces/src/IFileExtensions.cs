/*
 * Deletes a file, and makes a temporary copy whose result reports a success flag and a file path.
 */
namespace LorlaLia.Interfaces.ImportExport
{
    public interface IFileExtensions
    {
        void RemoveFile(string file);

        ICreateFileResult CreateTempCopy(string fileName);
    }
}
