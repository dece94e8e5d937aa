/*
 * Represents an export dialog outcome carried out by a parameterless Execute.
 */
namespace LorlaLia.Interfaces.Import
{
    public interface IExportCsvDialogResult
    {
        void Execute();
    }
}
