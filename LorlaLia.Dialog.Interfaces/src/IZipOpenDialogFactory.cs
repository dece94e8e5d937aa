/*
 * Declares creation of zip open dialogs, and OpenZip, which returns a bool where the CSV OpenCsv
 * returns void.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface IZipOpenDialogFactory
    {
        IOpenFileDialog CreateOpen(string initialDirectory, string fileName);
        bool OpenZip(string initialDirectory, string fileName, Action<string> openAction);
    }
}
