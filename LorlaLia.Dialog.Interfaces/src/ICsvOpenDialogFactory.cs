/*
 * Declares creation of CSV open dialogs, and a helper that shows one and passes a string to
 * openAction.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface ICsvOpenDialogFactory
    {
        IOpenFileDialog CreateOpen(string initialDirectory, string fileName);
        void OpenCsv(string initialDirectory, string fileName, Action<string> openAction);
    }
}
