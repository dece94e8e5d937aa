/*
 * Lets the user pick one image file and passes its path to a callback. Both public OpenImage
 * overloads lead to the same dialog, which the injected open-dialog factory builds with an image
 * filter and existence checking on.
 */
namespace LorlaLia.Dialog
{
    using System;
    using Interfaces;
    using Languages.Properties;

    public class ImageOpenDialogFactory
    {
        private readonly IOpenDialogFactory openDialogFactory;

        public ImageOpenDialogFactory(IOpenDialogFactory openDialogFactory)
        {
            this.openDialogFactory = openDialogFactory;
        }

        public void OpenImage(Action<string> openAction, string initialDirectory)
        {
            // Same as the three-argument overload, with no preset file name.
            OpenImage(initialDirectory, string.Empty, openAction);
        }

        private IOpenFileDialog CreateOpen(string initialDirectory, string fileName)
        {
            // Existence checking is on here, unlike in the CSV dialog, which is why OpenImage does
            // not check the file itself before calling openAction.
            return openDialogFactory.CreateOpen(Resources.Images +
                                           @"|*.jpg;*.jpeg;*.png;*.bmp;*.tiff;*.tif;*.gif;*.ico", 
                                           "", 
                                           initialDirectory, 
                                           fileName, 
                                           true);
        }

        public void OpenImage(string initialDirectory, string fileName, Action<string> openAction)
        {
            var imageOpenDialog = CreateOpen(initialDirectory, fileName);
            using (imageOpenDialog as IDisposable)
            {
                if (imageOpenDialog.ShowDialog() != LorlaLiaDialogResult.OK)
                    return;

                openAction(imageOpenDialog.FileName);
            }
        }
    }
}
