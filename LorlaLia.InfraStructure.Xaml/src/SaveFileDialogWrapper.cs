/*
 * Adapts a Windows Forms save-file dialog to the ISaveFileDialog interface in the same way as the
 * open-file wrapper. A single dialog instance owned by the wrapper backs every property,
 * ShowDialog maps its result to an LorlaLiaDialogResult, and Dispose releases it. Options such as
 * OverwritePrompt must be set before ShowDialog, and FileName holds the chosen path after an Ok
 * result.
 */
using System;
using LorlaLia.Dialog;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using SysWin = System.Windows.Forms;

namespace LorlaLia.InfraStructure.Xaml
{
  public class SaveFileDialogWrapper : ISaveFileDialog, IDisposable
  {
    #region Fields

    private SysWin.SaveFileDialog mySaveFileDialog;

    #endregion
    #region Init

    public SaveFileDialogWrapper()
    {
      mySaveFileDialog = new SysWin.SaveFileDialog();
    }

    #endregion
    #region Method

    public LorlaLiaDialogResult ShowDialog()
    {
      var window = DialogHelper.ShowDialogPositioningWindow();
      var result = mySaveFileDialog.ShowDialog();
      // Closed before the result is mapped, so the helper window is gone whichever button the user
      // pressed.
      window.Close();
      if (result == SysWin.DialogResult.OK)
      {
        return LorlaLiaDialogResult.OK;
      }

      if (result == SysWin.DialogResult.Cancel)
      {
        return LorlaLiaDialogResult.Cancel;
      }

      // Reached for any result besides OK and Cancel.
      return LorlaLiaDialogResult.NoSelection;
    }

    #endregion
    #region Properties

    public string Filter
    {
      get { return mySaveFileDialog.Filter; }
      set { mySaveFileDialog.Filter = value; }
    }

    public string DefaultExt
    {
      get { return mySaveFileDialog.DefaultExt; }
      set { mySaveFileDialog.DefaultExt = value; }
    }

    public string InitialDirectory
    {
      get { return mySaveFileDialog.InitialDirectory; }
      set { mySaveFileDialog.InitialDirectory = value; }
    }

    public string FileName
    {
      get { return mySaveFileDialog.FileName; }
      set { mySaveFileDialog.FileName = value; }
    }

    public bool OverwritePrompt
    {
      get { return mySaveFileDialog.OverwritePrompt; }
      set { mySaveFileDialog.OverwritePrompt = value; }
    }
    #endregion

    #region IDisposable

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!disposing) return;

      if (mySaveFileDialog != null)
      {
        mySaveFileDialog.Dispose();
        // Set to null so that a second Dispose call does nothing.
        mySaveFileDialog = null;
      }
    }

    #endregion
  }
}
