namespace LorlaLia.InputItems.Interfaces
{
    public interface IJobInputItemStringSerializer
    {
        string Serialize(IDisplayItem jobInputItem);
    }
}
