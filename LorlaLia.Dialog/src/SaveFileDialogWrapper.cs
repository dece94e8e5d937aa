/*
 * Shows a save dialog over a temporary positioning window and maps the Windows Forms result to the
 * application's own result type. Each property reads and writes the inner dialog directly, so the
 * wrapper keeps no state of its own.
 */
namespace LorlaLia.Dialog
{
    using System;
    using System.Windows;
    using System.Windows.Forms;
    using LorlaLia.Dialog.Interfaces;
    using DialogResult = System.Windows.Forms.DialogResult;

    public class SaveFileDialogWrapper : ISaveFileDialog, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Owned by this wrapper; Dispose(bool) releases it and sets it to null.
        /// </summary>
        private SaveFileDialog _saveFileDialog;

        #endregion

        #region Constructor and Destructor

        public SaveFileDialogWrapper()
        {
            _saveFileDialog = new SaveFileDialog();
        }

        #endregion

        #region Implementation of ISaveFileDialog

        public LorlaLiaDialogResult ShowDialog()
        {
            // The positioning window lives only while the dialog is open and is closed once it
            // returns, before the result is mapped.
            var reference = DialogHelper.ShowDialogPositioningWindow();

            var result = _saveFileDialog.ShowDialog();

            reference.Close();

            // Any other result, such as Abort or None, becomes NoSelection.
            if (result == DialogResult.OK)
                return LorlaLiaDialogResult.OK;
            if (result == DialogResult.Cancel)
                return LorlaLiaDialogResult.Cancel;

            return LorlaLiaDialogResult.NoSelection;
        }

        public string Filter
        {
            get { return _saveFileDialog.Filter; }
            set { _saveFileDialog.Filter = value; }
        }

        public string DefaultExt
        {
            get { return _saveFileDialog.DefaultExt; }
            set { _saveFileDialog.DefaultExt = value; }
        }

        public string InitialDirectory
        {
            get { return _saveFileDialog.InitialDirectory; }
            set { _saveFileDialog.InitialDirectory = value; }
        }

        /// <summary>
        /// Set before ShowDialog to suggest a name; read after an OK result to get the chosen path.
        /// </summary>
        public string FileName
        {
            get { return _saveFileDialog.FileName; }
            set { _saveFileDialog.FileName = value; }
        }

        public bool OverwritePrompt
        {
            get { return _saveFileDialog.OverwritePrompt; }
            set { _saveFileDialog.OverwritePrompt = value; }
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing, because the field is null after the first dispose.
            if (!disposing) return;
            if (_saveFileDialog == null) return;

            _saveFileDialog.Dispose();
            _saveFileDialog = null;
        }

        #endregion
    }
}
