/*
 * Implementations take one cell string and return a processed cell string.
 */
namespace LorlaLia.Interfaces.Clipboard
{
    public interface IInputItemsClipboardCellClean
    {
        string Execute(string cell);
    }
}
