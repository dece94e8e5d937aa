namespace LorlaLia.InputItems.Interfaces
{
    public interface IInputItemEditSelector
    {
        IEditedInputItemResult EditItem(IDisplayItem jobInputItem);
    }
}
