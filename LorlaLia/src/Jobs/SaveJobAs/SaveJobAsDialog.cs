/*
 * Shows a Windows Forms Save As dialog for job files and turns the answer into a command object.
 * Confirming gives one that saves under the chosen path; anything else gives one that does
 * nothing. A small borderless window stays open while the dialog shows. File here names the
 * language resources, not System.IO.File.
 */
using System.IO;
using System.Windows;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.SaveJobAs;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;
using File = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.Jobs.SaveJobAs
{
    public class SaveJobAsDialog : ISaveJobAsDialog
    {
        private readonly IJobFile _jobFile;
        private readonly IJobSaveAs _jobSaveAs;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;

        private const string lorlaLia4JobFileExtensionWithDot = ".mc4j";

        public SaveJobAsDialog(IJobFile jobFile, IJobSaveAs jobSaveAs, ISettingsLastRememberedPath settingsLastRememberedPath)
        {
            _jobFile = jobFile;
            _jobSaveAs = jobSaveAs;
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        public ISaveJobAsDialogResult AskQuestion()
        {
            var window = CreateDummyWindow();
            // The starting name is empty, so the trim test always passes and the dialog suggests
            // the localised new-job name.
            var currentFileName = "";

            if (currentFileName.Trim() == "")
                currentFileName = File.NewJob;

            // The filter holds label and pattern pairs, first job files matching *.mc4j and then
            // all files; the dialog opens in the last remembered open/save folder.
            var dialog = new System.Windows.Forms.SaveFileDialog
                         {
                             Filter = File.LorlaLiaDocuments + "|*" + lorlaLia4JobFileExtensionWithDot + "|" +
                                      File.AllFiles + "|*.*",
                             DefaultExt = lorlaLia4JobFileExtensionWithDot,
                             FileName = Path.GetFileName(currentFileName),
                             InitialDirectory = _settingsLastRememberedPath.LastOpenSavePath
                         };
            var res = dialog.ShowDialog();
            // The helper window is closed whatever the user chose.
            window.Close();

            if (res == System.Windows.Forms.DialogResult.OK)
            {
                return new SaveJobAsDialogResultSaveJobAs(_jobFile, dialog.FileName, _jobSaveAs);
            }

            return new SaveJobAsDialogResultDontSaveJobAs();
        }


        private static Window CreateDummyWindow()
        {
            double fullPrimaryScreenHeight = SystemParameters.FullPrimaryScreenHeight;
            double fullPrimaryScreenWidth = SystemParameters.FullPrimaryScreenWidth;
            // The window is zero-sized, borderless and not resizable, placed at half the primary
            // screen size minus fixed offsets; if those parameters report 1920 and 1040, Left is
            // 615 and Top is 293.
            var window = new Window
                         {
                             Left = ((fullPrimaryScreenWidth / 2) - 345),
                             Top = (fullPrimaryScreenHeight / 2) - 227,
                             Width = 0, Height = 0,
                             WindowStyle = WindowStyle.None,
                             ResizeMode = ResizeMode.NoResize
                         };
            window.Show();
            return window;
        }
    }
}
