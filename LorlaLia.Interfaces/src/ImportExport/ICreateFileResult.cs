/*
 * Mutable outcome of creating a file: a success flag and the resulting file path.
 */
namespace LorlaLia.Interfaces.ImportExport
{
    public interface ICreateFileResult
    {
        bool Successful { get; set; }

        string FilePath { get; set; }
    }
}
