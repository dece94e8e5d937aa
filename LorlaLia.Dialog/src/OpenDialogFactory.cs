/*
 * Builds, but does not show, a single-file open dialog wrapper from the filter, default extension,
 * starting folder, preset name and existence-check flag that the caller supplies; the CSV factory
 * passes false for that flag and the image factory passes true.
 */
namespace LorlaLia.Dialog
{
    using Interfaces;

    public class OpenDialogFactory : IOpenDialogFactory
    {
        public IOpenFileDialog CreateOpen(string filter, 
                                    string defaultExtension, 
                                    string initialDirectory,
                                    string fileName, 
                                    bool checkFileExists)
        {
            // MultiSelect is always false, so callers read one path from FileName.
            var dlg = new OpenFileDialogWrapper
                          {
                              Filter = filter,
                              DefaultExt = defaultExtension,
                              InitialDirectory = initialDirectory,
                              FileName = fileName,
                              MultiSelect = false,
                              CheckFileExists = checkFileExists
                          };
            return dlg;
        }
    }
}
