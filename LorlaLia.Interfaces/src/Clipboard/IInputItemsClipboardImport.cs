namespace LorlaLia.Interfaces.Clipboard
{
    /// <summary>
    /// Imports input items pasted from the clipboard.
    /// </summary>
    public interface IInputItemsClipboardImport : IInputItemsImport
    {
    }
}
