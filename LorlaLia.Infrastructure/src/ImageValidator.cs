/*
 * Checks that a file exists and can be decoded as an image. EnsureValidImage throws on either
 * failure. checkImagesPath turns that exception into a false result after passing it to the
 * exception handler. NotifyValidImage builds on that check and also shows the user an error dialog
 * naming the file.
 */
using System.IO;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Handlers;
using System;
using System.Windows.Media.Imaging;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Infrastructure
{
    public class ImageValidator
    {
        private readonly INotificationDialog _NotificationDialog;
        private readonly IExceptionHandler _ExceptionHandler;

        public ImageValidator(INotificationDialog notificationDialog, IExceptionHandler exceptionHandler)
        {
            this._NotificationDialog = notificationDialog;
            this._ExceptionHandler = exceptionHandler;
        }

        /// <summary>
        /// Throws a plain Exception with a localized message instead of letting the later open fail
        /// with FileNotFoundException.
        /// </summary>
        private static void checkFileExists(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new Exception(String.Format("{0}: {1}", Resources.Source, Resources.ImageDoesntExist));
            }
        }

        /// <summary>
        /// Throws when the file is missing, cannot be opened, or holds data WPF's BitmapFrame
        /// cannot decode. It returns normally only when all three checks pass.
        /// </summary>
        public void EnsureValidImage(string fileName)
        {
           checkFileExists(fileName);
            FileInfo fi = new FileInfo(fileName);
            using (FileStream fs = fi.OpenRead())
            {
                // The created frame is discarded. The call only checks whether a decoder accepts
                // the stream.
                BitmapFrame.Create(fs);
            }
        }

        private bool checkImagesPath(string fileName)
        {
            try
            {
                EnsureValidImage(fileName);
            }
            catch (Exception e)
            {
                // Every exception is reported quietly and mapped to false, whether it comes from a
                // missing file or bad image data.
                this._ExceptionHandler.HandleQuietly(e);
                return false;
            }
            return true;
        }

        public bool NotifyValidImage(string fileName)
        {
            bool isValidImage = this.checkImagesPath(fileName);
            if (!isValidImage)
            {
                // The message joins the localized InvalidImage text, the Separator resource and
                // the file path.
                this._NotificationDialog.ShowError(String.Format("{0}{1}{2}", Resources.InvalidImage, Resources.Separator, fileName), Resources.ImageError);
            }
            return isValidImage;
        }
    }
}
