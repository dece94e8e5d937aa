/*
 * Saves a layout as DXF by forwarding to the shared save dialog with the Dxf extension and the
 * Resources.DXF label; saveAction receives the chosen path only if the user confirms.
 */
namespace LorlaLia.Dialog
{
    using System;
    using Interfaces;
    using Languages.Properties;

    public class SaveDxfDialog : ISaveDxfDialog
    {
        private readonly ISaveDialog saveDialog;

        public SaveDxfDialog(ISaveDialog saveDialog)
        {
            this.saveDialog = saveDialog;
        }

        public void ShowSave(string initialDirectory, string fileName, Action<string> saveAction)
        {
            saveDialog.ShowSave(initialDirectory, fileName, "Dxf", Resources.DXF, saveAction);
        }
    }
}
