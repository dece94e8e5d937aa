/*
 * Offers folder selection through callbacks, or through GetDirectory, which returns the result as
 * a string.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface ISelectDirectoryDialogWrapper
    {
        void SelectDirectory(string defaultDirectory, Action<string> selectAction);
        void SelectDirectory(Action<string> selectAction);
        /// <summary>
        /// Only this overload takes a handler for cancellation.
        /// </summary>
        void SelectDirectory(Action<string> selectAction, Action cancelAction);
        string GetDirectory(string defaultDirectory);
    }
}
