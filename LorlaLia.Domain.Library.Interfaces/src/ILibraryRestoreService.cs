/*
 * Restores the library, or tries to load its items; neither call returns a result.
 */
namespace LorlaLia.Domain.Library.Interfaces
{
    public interface ILibraryRestoreService
    {
        void Restore();
        void TryLoadLibraryItems();
    }
}
