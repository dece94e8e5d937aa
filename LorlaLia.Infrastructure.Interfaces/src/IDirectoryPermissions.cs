/*
 * Sets access permissions on the folder at the given path.
 */
namespace LorlaLia.Infrastructure.Interfaces
{
    public interface IDirectoryPermissions
    {
        void SetDirectoryPermissions(string directoryPath);
    }
}
