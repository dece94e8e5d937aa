namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// Describes one input item plug-in: its key, how it is shown, and the services that create,
    /// add, edit, store and parse its items.
    /// </summary>
    public interface IJobInputItemDetails
    {
        string UniqueKey { get; }
        string LegacyUniqueKey { get; }
        string Name { get; }
        string ImagePath { get; }
        char ShortCutKey { get; }
        double DisplayIndex { get; }
        IJobInputItemFactory JobInputItemFactory { get; }
        IInputItemAddSelector ItemAddSelector { get; }
        IInputItemEditSelector ItemEditSelector { get; }
        IJobInputItemStringSerializer StringSerializer { get; }
        ITagParser TagParser { get; }
        ISizeParser SizeParser { get; }
    }
}
