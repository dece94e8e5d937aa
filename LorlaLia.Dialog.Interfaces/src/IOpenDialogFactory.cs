/*
 * Declares a factory that builds an open-file dialog from a filter, default extension, directory,
 * file name and existence-check flag, and the dialog contract whose ShowDialog returns the shared
 * result enum.
 */
namespace LorlaLia.Dialog.Interfaces
{
    public interface IOpenDialogFactory
    {
        IOpenFileDialog CreateOpen(string filter, string defaultExtension, string initialDirectory, string fileName, bool checkFileExists);
    }

    public interface IOpenFileDialog
    {
        LorlaLiaDialogResult ShowDialog();
        string Filter { get; set; }
        string DefaultExt { get; set; }
        string InitialDirectory { get; set; }
        string FileName { get; set; }
    }

    /// <summary>
    /// NoSelection is the first member, so it is the enum's default value (0) when no result is
    /// assigned.
    /// </summary>
    public enum LorlaLiaDialogResult
    {
        NoSelection,
        Cancel,
        OK
    }
}
