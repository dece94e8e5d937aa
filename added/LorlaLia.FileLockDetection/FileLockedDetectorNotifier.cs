using System.IO;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.FileLockDetection.Interfaces;

namespace LorlaLia.FileLockDetection
{
    public class FileLockedDetectorNotifier : IFileLockedDetectorNotifier
    {
        private readonly INotificationDialog _notificationDialog;

        /// <summary>
        /// Without a dialog the notifier runs unattended: it detects locks but cannot ask anyone to
        /// release them.
        /// </summary>
        public FileLockedDetectorNotifier(INotificationDialog notificationDialog = null)
        {
            _notificationDialog = notificationDialog;
        }

        public bool IsFileLocked(string file)
        {
            if (!File.Exists(file)) return false;
            try
            {
                using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }

                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        public void EnsureFileIsNotLocked(string file, string context)
        {
            while (_notificationDialog != null && IsFileLocked(file))
            {
                _notificationDialog.ShowWarning(
                    "The file " + file + " is in use by another program. Close it, then press OK.", context);
            }
        }
    }
}
