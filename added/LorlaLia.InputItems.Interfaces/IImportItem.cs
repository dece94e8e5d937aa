namespace LorlaLia.InputItems.Interfaces
{
    public interface IImportItem
    {
    }
}
