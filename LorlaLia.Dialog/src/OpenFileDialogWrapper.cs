/*
 * Wraps a Windows Forms open-file dialog behind the IOpenFileDialog interface, aliased here as
 * FileDialog. Each property reads and writes the inner dialog directly, so settings take effect at
 * the next ShowDialog call. ShowDialog opens a helper positioning window, runs the modal dialog,
 * closes the helper, then maps OK and Cancel to matching result values and anything else to NoSelection.
 * The inner dialog is owned here and released by Dispose, which nulls the field.
 */
using System.Windows.Forms;
using FileDialog = LorlaLia.Dialog.Interfaces.IOpenFileDialog;

namespace LorlaLia.Dialog
{
    public class OpenFileDialogWrapper : FileDialog, System.IDisposable
    {
        private OpenFileDialog _openFileDialog;

        public OpenFileDialogWrapper()
        {
            _openFileDialog = new OpenFileDialog();
        }

        public string Filter
        {
            get { return _openFileDialog.Filter; }
            set { _openFileDialog.Filter = value; }
        }

        public bool CheckFileExists
        {
            get { return _openFileDialog.CheckFileExists; }
            // Enabling existence checks also enables name validation, and disabling turns both
            // off, so the getter reports only CheckFileExists.
            set 
            { 
                _openFileDialog.CheckFileExists = value;
                _openFileDialog.ValidateNames = value;
            }
        }

        public bool MultiSelect
        {
            get { return _openFileDialog.Multiselect; }
            set { _openFileDialog.Multiselect = value; }
        }

        public string DefaultExt
        {
            get { return _openFileDialog.DefaultExt; }
            set { _openFileDialog.DefaultExt = value; }
        }

        public string InitialDirectory
        {
            get { return _openFileDialog.InitialDirectory; }
            set { _openFileDialog.InitialDirectory = value; }
        }

        public string FileName
        {
            get { return _openFileDialog.FileName; }
            set { _openFileDialog.FileName = value; }
        }

        public Interfaces.LorlaLiaDialogResult ShowDialog()
        {
            var owner = DialogHelper.ShowDialogPositioningWindow();
            var result = _openFileDialog.ShowDialog();
            // The helper window is closed as soon as the modal call returns, whatever the result.
            owner.Close();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                return Interfaces.LorlaLiaDialogResult.OK;
            }
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return Interfaces.LorlaLiaDialogResult.Cancel;
            }
            return Interfaces.LorlaLiaDialogResult.NoSelection;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            // A second Dispose call finds the field already null and returns here.
            if (_openFileDialog == null)
            {
                return;
            }
            _openFileDialog.Dispose();
            _openFileDialog = null;
        }
    }
}
