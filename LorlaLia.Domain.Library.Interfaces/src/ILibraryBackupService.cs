/*
 * Declares one parameterless call that backs the library up.
 */
namespace LorlaLia.Domain.Library.Interfaces
{
    public interface ILibraryBackupService
    {
        void Backup();
    }
}
