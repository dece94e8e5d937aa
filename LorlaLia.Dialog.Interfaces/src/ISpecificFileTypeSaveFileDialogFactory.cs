/*
 * Same shape as the CSV save factory, except the caller supplies the file extension and its
 * display name alongside the directory and file name.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface ISpecificFileTypeSaveFileDialogFactory
    {
        ISaveFileDialog CreateDialog(string initialDirectory, string fileName, string extension, string extensionName);
        void SaveCsv(string initialDirectory, string fileName, Action<string> saveAction, string extension, string extensionName);
    }
}
