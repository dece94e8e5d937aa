namespace LorlaLia.InputItems.Interfaces
{
    public interface IInputItemAddSelector
    {
        IAddedInputItemResult AddItem(IDisplayItem jobInputItem);
    }
}
