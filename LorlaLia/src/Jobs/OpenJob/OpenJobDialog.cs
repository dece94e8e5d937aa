/*
 * Asks for a job file (*.mc4j, or a legacy *.mxc) in the last folder a job was opened from or saved
 * to, and opens the chosen one.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Interfaces.Jobs.OpenJob;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Jobs.OpenJob
{
    public class OpenJobDialog : IOpenJobDialog
    {
        private readonly IOpenDialogFactory _openDialogFactory;
        private readonly IFileOpenJob _fileOpenJob;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;

        public OpenJobDialog(IOpenDialogFactory openDialogFactory, IFileOpenJob fileOpenJob, ISettingsLastRememberedPath settingsLastRememberedPath)
        {
            _openDialogFactory = openDialogFactory;
            _fileOpenJob = fileOpenJob;
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        public void AskQuestion()
        {
            var dialog = _openDialogFactory.CreateOpen(Resources.LorlaLiaDocuments + "|*.mc4j;*.mxc|" + Resources.AllFiles + "|*.*", ".mc4j",
                                                       _settingsLastRememberedPath.LastOpenSavePath, _settingsLastRememberedPath.LastOpenSaveFileName, true);
            if (dialog.ShowDialog() == LorlaLiaDialogResult.OK)
                _fileOpenJob.Open(dialog.FileName, false);
        }
    }
}
