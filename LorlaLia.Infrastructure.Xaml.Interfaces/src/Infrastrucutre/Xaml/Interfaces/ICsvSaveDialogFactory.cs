/*
 * Saves CSV files either by returning an ISaveFileDialog or by passing a string to a callback.
 */
using System;

namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface ICsvSaveDialogFactory
    {
        ISaveFileDialog CreateDialog(string initialDirectory, string fileName);

        void SaveCsv(string initialDirectory, string fileName, Action<string> saveAction);
    }
}
