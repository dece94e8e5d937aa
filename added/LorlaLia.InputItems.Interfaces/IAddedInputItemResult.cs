namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// Outcome of adding an item; Item is null when the user cancelled.
    /// </summary>
    public interface IAddedInputItemResult
    {
        IDisplayItem Item { get; }
    }
}
