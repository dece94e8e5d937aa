namespace LorlaLia.Dialog
{
    using System;
    using Interfaces;
    using Languages.Properties;

    public class ZipSaveDialogFactory : IZipSaveDialogFactory
    {
        private readonly ISpecificFileTypeSaveFileDialogFactory specificFileTypeSaveFileDialogFactory;

        public ZipSaveDialogFactory(ISpecificFileTypeSaveFileDialogFactory specificFileTypeSaveFileDialogFactory)
        {
            this.specificFileTypeSaveFileDialogFactory = specificFileTypeSaveFileDialogFactory;
        }

        public ISaveFileDialog CreateDialog(string initialDirectory, string fileName)
        {
            return specificFileTypeSaveFileDialogFactory.CreateDialog(initialDirectory, fileName, "zip", Resources.ZipFile);
        }

        public void SaveCsv(string initialDirectory, string fileName, Action<string> saveAction)
        {
            specificFileTypeSaveFileDialogFactory.SaveCsv(initialDirectory, fileName, saveAction, "zip", Resources.ZipFile);
        }
    }
}
