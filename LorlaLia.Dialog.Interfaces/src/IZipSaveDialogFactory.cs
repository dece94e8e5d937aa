/*
 * Same shape as the CSV save factory, declared as a separate interface for zip files.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface IZipSaveDialogFactory
    {
        ISaveFileDialog CreateDialog(string initialDirectory, string fileName);
        void SaveCsv(string initialDirectory, string fileName, Action<string> saveAction);
    }
}
