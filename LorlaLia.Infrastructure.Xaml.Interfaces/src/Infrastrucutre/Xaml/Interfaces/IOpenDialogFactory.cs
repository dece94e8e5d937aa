/*
 * Builds an open dialog from arguments, including a flag for checking that the file exists.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface IOpenDialogFactory
    {
        IOpenFileDialog CreateOpen(string filter, string defaultExtension, string initialDirectory, string fileName, bool checkFileExists);
    }
}
