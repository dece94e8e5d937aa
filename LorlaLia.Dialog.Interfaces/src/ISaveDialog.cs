/*
 * Shows a save dialog for a caller-given extension and display name, then passes a string to
 * saveAction.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface ISaveDialog
    {
        void ShowSave(string initialDirectory, string fileName, string fileExtension, string fileExtensionName, Action<string> saveAction);
    }
}
