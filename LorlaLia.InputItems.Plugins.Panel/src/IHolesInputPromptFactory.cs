namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface IHolesInputPromptFactory
    {
        HolesInputPromptViewModel ShowDialog(string title);
    }
}
