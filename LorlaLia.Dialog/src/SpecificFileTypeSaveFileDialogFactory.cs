namespace LorlaLia.Dialog
{
    using System;
    using Interfaces;
    using Languages.Properties;

    public class SpecificFileTypeSaveFileDialogFactory : ISpecificFileTypeSaveFileDialogFactory
    {
        public ISaveFileDialog CreateDialog(string initialDirectory, string fileName, string extension, string extensionName)
        {
            return new SaveFileDialogWrapper
                       {
                           Filter = extensionName + @" (*." + extension + @")|*." + extension + "|" + Resources.AllFiles + @"|*.*",
                           DefaultExt = extension,
                           InitialDirectory = initialDirectory,
                           FileName = fileName,
                           OverwritePrompt = true
                       };
        }

        public void SaveCsv(string initialDirectory, string fileName, Action<string> saveAction, string extension, string extensionName)
        {
            var dialog = CreateDialog(initialDirectory, fileName, extension, extensionName);
            if (dialog.ShowDialog() != LorlaLiaDialogResult.OK)
                return;
            saveAction(dialog.FileName);
        }
    }
}
