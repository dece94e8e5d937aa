/*
 * Saves zip files either by returning an ISaveFileDialog or by passing a string to a callback
 * through SaveCsv.
 */
using System;

namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface IZipSaveDialogFactory
    {
        ISaveFileDialog CreateDialog(string initialDirectory, string fileName);

        void SaveCsv(string initialDirectory, string fileName, Action<string> saveAction);
    }
}
