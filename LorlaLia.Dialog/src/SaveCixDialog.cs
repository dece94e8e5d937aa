/*
 * Forwards to the shared save dialog with the Cix extension and the same Resources.Biesse label as
 * the Art dialog; saveAction gets the chosen path only when the user confirms.
 */
namespace LorlaLia.Dialog
{
    using System;
    using Interfaces;
    using Languages.Properties;

    public class SaveCixDialog : ISaveCixDialog
    {
        private readonly ISaveDialog saveDialog;

        public SaveCixDialog(ISaveDialog saveDialog)
        {
            this.saveDialog = saveDialog;
        }

        public void ShowSave(string initialDirectory, string fileName, Action<string> saveAction)
        {
            saveDialog.ShowSave(initialDirectory, fileName, "Cix", Resources.Biesse, saveAction);
        }
    }
}
