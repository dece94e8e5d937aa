/*
 * An open dialog with a settable filter, extension, folder and file name; ShowDialog reports the
 * outcome as an LorlaLiaDialogResult.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface IOpenFileDialog
    {
        LorlaLiaDialogResult ShowDialog();

        string Filter { get; set; }
        string DefaultExt { get; set; }
        string InitialDirectory { get; set; }
        string FileName { get; set; }
    }
}
