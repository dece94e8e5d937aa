/*
 * Saves a file in the Art format by forwarding to the shared save dialog with the Art extension
 * and the Resources.Biesse label; saveAction receives the chosen path only if the user confirms.
 */
namespace LorlaLia.Dialog
{
    using System;
    using Interfaces;
    using Languages.Properties;

    public class SaveArdisDialog : ISaveArdisDialog
    {
        private readonly ISaveDialog saveDialog;

        public SaveArdisDialog(ISaveDialog saveDialog)
        {
            this.saveDialog = saveDialog;
        }

        public void ShowSave(string initialDirectory,
                        string fileName, 
                        Action<string> saveAction)
        {
            saveDialog.ShowSave(initialDirectory, fileName, "Art", Resources.Biesse, saveAction);
        }
    }
}
