/*
 * Declares one call that shows the limit-reached dialog and returns nothing.
 */
namespace LorlaLia.Domain.Library.Interfaces
{
    public interface ILibraryLimitReachedDialogFactory
    {
        void ShowDialog();
    }

}
