namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface IPanelValidationCriteria
    {
        bool IsValid();
    }
}
