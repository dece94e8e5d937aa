/*
 * The outcome of ShowDialog on the open and save dialogs: no selection, cancelled, or confirmed.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public enum LorlaLiaDialogResult
    {
        NoSelection,
        Cancel,
        OK
    }
}
