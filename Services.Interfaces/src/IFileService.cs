/*
 * Declares a single yes-or-no query for whether a named file is present.
 */
namespace Services.Interfaces
{
    public interface IFileService
    {
        bool Exists(string fileName);
    }
}
