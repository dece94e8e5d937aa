/*
 * Declares creation of CSV save dialogs, and a helper that shows one and passes a string to
 * saveAction.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface ICsvSaveDialogFactory
    {
        ISaveFileDialog CreateDialog(string initialDirectory, string fileName);
        void SaveCsv(string initialDirectory, string fileName, Action<string> saveAction);
    }
}
