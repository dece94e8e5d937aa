namespace LorlaLia.Interfaces.Clipboard
{
    /// <summary>
    /// Imports input items from a CSV source.
    /// </summary>
    public interface IInputItemsCsvImport : IInputItemsImport
    {
    }
}
