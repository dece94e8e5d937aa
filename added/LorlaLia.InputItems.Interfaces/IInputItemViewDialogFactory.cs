namespace LorlaLia.InputItems.Interfaces
{
    public interface IInputItemViewDialogFactory
    {
    }
}
