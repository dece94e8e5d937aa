/*
 * Builds a save dialog from arguments, including whether to prompt before overwriting a file.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface ISaveDialogFactory
    {
        ISaveFileDialog CreateSave(string filter, string defaultExtension, string initialDirectory, string fileName, bool overwritePrompt);
    }
}
