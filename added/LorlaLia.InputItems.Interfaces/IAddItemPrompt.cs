namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// One item type offered when the user adds an item.
    /// </summary>
    public interface IAddItemPrompt
    {
        IJobInputItemDetails JobInputItemDetails { get; }
        string Name { get; }
        double DisplayIndex { get; }
    }
}
