/*
 * Represents an import dialog outcome carried out by a parameterless Execute.
 */
namespace LorlaLia.Interfaces.Import
{
    public interface IImportCsvDialogResult
    {
        void Execute();
    }
}
