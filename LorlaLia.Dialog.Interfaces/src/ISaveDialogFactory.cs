/*
 * Declares a factory for save-file dialogs configured by filter, default extension, directory,
 * file name and overwrite prompting, and the dialog contract, whose ShowDialog returns the shared
 * result enum.
 */
namespace LorlaLia.Dialog.Interfaces
{
    public interface ISaveDialogFactory
    {
        ISaveFileDialog CreateSave(string filter, string defaultExtension, string initialDirectory, string fileName, bool overwritePrompt);
    }

    /// <summary>
    /// Has the same members as IOpenFileDialog, plus OverwritePrompt.
    /// </summary>
    public interface ISaveFileDialog
    {
        LorlaLiaDialogResult ShowDialog();
        string Filter { get; set; }
        string DefaultExt { get; set; }
        string InitialDirectory { get; set; }
        string FileName { get; set; }
        bool OverwritePrompt { get; set; }
    }
}
