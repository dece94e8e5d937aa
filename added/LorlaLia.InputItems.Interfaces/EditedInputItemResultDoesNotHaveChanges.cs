namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// The edit was cancelled, so the original item is handed back unchanged.
    /// </summary>
    public class EditedInputItemResultDoesNotHaveChanges : IEditedInputItemResult
    {
        public EditedInputItemResultDoesNotHaveChanges(IDisplayItem item)
        {
            Item = item;
        }

        public IDisplayItem Item { get; private set; }
    }
}
