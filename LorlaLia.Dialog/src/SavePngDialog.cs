/*
 * Saves a layout image by forwarding to the shared save dialog with the Png extension and the
 * Resources.PNG label; saveAction receives the chosen path only if the user confirms.
 */
namespace LorlaLia.Dialog
{
    using System;
    using Interfaces;
    using Languages.Properties;

    public class SavePngDialog : ISavePngDialog
    {
        private readonly ISaveDialog saveDialog;

        public SavePngDialog(ISaveDialog saveDialog)
        {
            this.saveDialog = saveDialog;
        }

        public void ShowSave(string initialDirectory, string fileName, Action<string> saveAction)
        {
            saveDialog.ShowSave(initialDirectory, fileName, "Png", Resources.PNG, saveAction);
        }
    }
}
