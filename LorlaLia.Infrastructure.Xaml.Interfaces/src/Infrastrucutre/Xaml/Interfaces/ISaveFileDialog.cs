/*
 * A save dialog with a settable filter, extension, folder, file name and overwrite-prompt flag;
 * ShowDialog reports the outcome as an LorlaLiaDialogResult.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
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
