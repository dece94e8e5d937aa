/*
 * Like ISaveDialog but without extension parameters, so the caller does not choose the format.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface ISaveSpecificFormatDialog
    {
        void ShowSave(string initialDirectory, string fileName, Action<string> saveAction);
    }
}
