/*
 * Shows the standard WPF save dialog for one file type plus all files, and calls saveAction with
 * the chosen path only when the user confirms.
 */
namespace LorlaLia.Dialog
{
    using System.Windows;

    using Microsoft.Win32;

    using Interfaces;
    using Languages.Properties;

    public class SaveDialog : ISaveDialog
    {
        public SaveDialog()
        {
        }

        public void ShowSave(string initialDirectory,
                        string fileName, 
                        string fileExtension, 
                        string fileExtensionName, 
                        System.Action<string> saveAction)
        {
            // With extension Cix and label L, the filter reads L (*.Cix)|*.Cix followed by the
            // all-files entry. OverwritePrompt makes the user confirm before an existing file is
            // chosen.
            var fileSaveDialog = new SaveFileDialog
                                     {
                                         Filter = fileExtensionName +
                                                      @" (*." + fileExtension + @")|*." + fileExtension +
                                                      "|" + Resources.AllFiles + @"|*.*",
                                         DefaultExt = fileExtension,
                                         InitialDirectory = initialDirectory,
                                         FileName = fileName,
                                         OverwritePrompt = true
                                     };

            var result = fileSaveDialog.ShowDialog();
            // ShowDialog returns a nullable bool, so both false and null count as cancel.
            if (result != true)
                return;

            saveAction(fileSaveDialog.FileName);
        }
    }
}
