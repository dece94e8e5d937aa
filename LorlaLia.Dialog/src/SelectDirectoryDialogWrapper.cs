/*
 * Lets the user pick a folder through the Windows Forms folder browser. The callback overloads call
 * selectAction with the chosen folder only when the user confirms; GetDirectory returns the chosen
 * folder, or null when the user cancels.
 */
using System;
using System.Windows.Forms;
using LorlaLia.Dialog.Interfaces;

namespace LorlaLia.Dialog
{
    public class SelectDirectoryDialogWrapper : ISelectDirectoryDialogWrapper
    {
        public void SelectDirectory(string defaultDirectory, Action<string> selectAction)
        {
            var directory = GetDirectory(defaultDirectory);
            if (directory != null)
            {
                selectAction(directory);
            }
        }

        public void SelectDirectory(Action<string> selectAction)
        {
            SelectDirectory(string.Empty, selectAction);
        }

        public void SelectDirectory(Action<string> selectAction, Action cancelAction)
        {
            var directory = GetDirectory(string.Empty);
            if (directory != null)
            {
                selectAction(directory);
            }
            else
            {
                cancelAction();
            }
        }

        public string GetDirectory(string defaultDirectory)
        {
            using (var folderBrowserDialog = new FolderBrowserDialog { SelectedPath = defaultDirectory ?? string.Empty })
            {
                var owner = DialogHelper.ShowDialogPositioningWindow();
                var result = folderBrowserDialog.ShowDialog();
                owner.Close();
                return result == DialogResult.OK ? folderBrowserDialog.SelectedPath : null;
            }
        }
    }
}
