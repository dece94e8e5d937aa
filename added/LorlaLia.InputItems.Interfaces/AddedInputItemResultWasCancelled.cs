namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// The user cancelled the add, so there is no item.
    /// </summary>
    public class AddedInputItemResultWasCancelled : IAddedInputItemResult
    {
        public IDisplayItem Item
        {
            get { return null; }
        }
    }
}
