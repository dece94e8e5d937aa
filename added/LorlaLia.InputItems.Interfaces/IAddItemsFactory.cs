namespace LorlaLia.InputItems.Interfaces
{
    public interface IAddItemsFactory
    {
        IAddItems Create();
    }
}
