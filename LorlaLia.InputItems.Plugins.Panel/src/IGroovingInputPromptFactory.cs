namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface IGroovingInputPromptFactory
    {
        GroovingInputPromptViewModel ShowDialog(double length, string title);
    }
}
