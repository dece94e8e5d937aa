/*
 * Picks a folder either by passing a string to a callback, with an optional cancel callback, or by
 * returning the string from GetDirectory.
 */
using System;

namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface ISelectDirectoryDialogWrapper
    {
        void SelectDirectory(string defaultDirectory, Action<string> selectAction);
        void SelectDirectory(Action<string> selectAction);
        void SelectDirectory(Action<string> selectAction, Action cancelAction);
        string GetDirectory(string defaultDirectory);
    }
}
