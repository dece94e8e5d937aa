namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface ISheetServicesFactory
    {
        ISheetServices Create();
    }
}
