namespace LorlaLia.InputItems.Interfaces
{
    public interface INotSupportedInputItemDetailsFactory
    {
        IJobInputItemDetails Create();
    }
}
