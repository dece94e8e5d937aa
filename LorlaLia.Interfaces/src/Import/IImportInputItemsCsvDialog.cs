/*
 * Asks the CSV import question and returns a result object to execute.
 */
namespace LorlaLia.Interfaces.Import
{
    public interface IImportInputItemsCsvDialog
    {
        IImportCsvDialogResult AskQuestion();
    }
}
