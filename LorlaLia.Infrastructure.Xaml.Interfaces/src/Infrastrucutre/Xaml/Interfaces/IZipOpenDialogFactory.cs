/*
 * Opens zip files either by returning an IOpenFileDialog or by passing a string to a callback.
 */
using System;

namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface IZipOpenDialogFactory
    {
        IOpenFileDialog CreateOpen(string initialDirectory, string fileName);

        void OpenZip(string initialDirectory, string fileName, Action<string> openAction);
    }
}
