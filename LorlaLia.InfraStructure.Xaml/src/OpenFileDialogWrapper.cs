/*
 * Adapts a Windows Forms open-file dialog to the IOpenFileDialog interface. One dialog instance,
 * owned by the wrapper, backs every property, and ShowDialog maps its result to an
 * LorlaLiaDialogResult. Options must be set before ShowDialog, and FileName holds the chosen path
 * after an Ok result. Dispose releases the dialog.
 */
using System;
using LorlaLia.Dialog;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using SysWin = System.Windows.Forms;

namespace LorlaLia.InfraStructure.Xaml
{
  public class OpenFileDialogWrapper : IOpenFileDialog, IDisposable
  {
    #region Fields

    private SysWin.OpenFileDialog myOpenFileDialog;

    #endregion
    #region Init

    public OpenFileDialogWrapper()
    {
      myOpenFileDialog = new SysWin.OpenFileDialog();
    }

    #endregion
    #region Method

    public LorlaLiaDialogResult ShowDialog()
    {
      var window = DialogHelper.ShowDialogPositioningWindow();
      var result = myOpenFileDialog.ShowDialog();
      // Closed as soon as the modal dialog returns, whatever the result, so the helper window
      // never outlives the call.
      window.Close();

      if (result == SysWin.DialogResult.OK)
      {
        return LorlaLiaDialogResult.OK;
      }

      if (result == SysWin.DialogResult.Cancel)
      {
        return LorlaLiaDialogResult.Cancel;
      }

      // Reached for any result other than OK and Cancel.
      return LorlaLiaDialogResult.NoSelection;
    }

    #endregion
    #region Properties

    public string Filter
    {
      get { return myOpenFileDialog.Filter; }
      set { myOpenFileDialog.Filter = value; }
    }

    public bool CheckFileExists
    {
      get { return myOpenFileDialog.CheckFileExists; }
      // One flag drives both checks: setting false also turns off name validation, while the
      // getter reports only CheckFileExists.
      set
      {
        myOpenFileDialog.CheckFileExists = value;
        myOpenFileDialog.ValidateNames = value;
      }
    }

    public bool MultiSelect
    {
      get { return myOpenFileDialog.Multiselect; }
      set { myOpenFileDialog.Multiselect = value; }
    }

    public string DefaultExt
    {
      get { return myOpenFileDialog.DefaultExt; }
      set { myOpenFileDialog.DefaultExt = value; }
    }

    public string InitialDirectory
    {
      get { return myOpenFileDialog.InitialDirectory; }
      set
      {
        myOpenFileDialog.InitialDirectory = value;
      }
    }

    public string FileName
    {
      get { return myOpenFileDialog.FileName; }
      set { myOpenFileDialog.FileName = value; }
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
      // Only the explicit Dispose path releases the dialog; with disposing false nothing is done.
      if (!disposing) return;

      if (myOpenFileDialog != null)
      {
        myOpenFileDialog.Dispose();
        // Cleared so a repeated Dispose call skips the dialog that was already released.
        myOpenFileDialog = null;
      }
    }

    #endregion
  }
}
