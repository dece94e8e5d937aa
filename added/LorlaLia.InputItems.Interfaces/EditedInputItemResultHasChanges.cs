namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// The edited item, to be stored in place of the original.
    /// </summary>
    public class EditedInputItemResultHasChanges : IEditedInputItemResult
    {
        public EditedInputItemResultHasChanges(IDisplayItem item)
        {
            Item = item;
        }

        public IDisplayItem Item { get; private set; }
    }
}
