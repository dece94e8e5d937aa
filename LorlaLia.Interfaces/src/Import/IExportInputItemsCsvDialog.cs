/*
 * Asks the CSV export question and returns a result object to execute.
 */
namespace LorlaLia.Interfaces.Import
{
    public interface IExportInputItemsCsvDialog
    {
        IExportCsvDialogResult AskQuestion();
    }
}
