/*
 * Opens CSV files either by returning an IOpenFileDialog or by passing a string to a callback.
 */
using System;

namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface ICsvOpenDialogFactory
    {
        IOpenFileDialog CreateOpen(string initialDirectory, string fileName);

        void OpenCsv(string initialDirectory, string fileName, Action<string> openAction);
    }
}
