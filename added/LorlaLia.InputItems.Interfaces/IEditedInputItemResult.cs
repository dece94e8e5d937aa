namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// Outcome of editing an item: the item to keep.
    /// </summary>
    public interface IEditedInputItemResult
    {
        IDisplayItem Item { get; }
    }
}
