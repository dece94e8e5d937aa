namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// The item the user added.
    /// </summary>
    public class AddedInputItemResult : IAddedInputItemResult
    {
        public AddedInputItemResult(IDisplayItem item)
        {
            Item = item;
        }

        public IDisplayItem Item { get; private set; }
    }
}
