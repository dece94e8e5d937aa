/*
 * Declares a single call that shows the CSV export settings dialog.
 */
namespace LorlaLia.Interfaces.InputItems
{
    public interface IExportInputitemsCsvSettingsDialog
    {
        void ShowDialog();
    }
}
