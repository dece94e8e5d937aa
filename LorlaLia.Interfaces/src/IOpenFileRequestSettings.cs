/*
 * Read-only request data: a file name and a flag for checking saved state.
 */
namespace LorlaLia.Interfaces
{
    public interface IOpenFileRequestSettings
    {
        string Filename { get; }

        bool CheckSaved { get; }
    }
}
