using System;
using System.IO;
using System.Reflection;
using LorlaLia.FileLockDetection;
using LorlaLia.FileLockDetection.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.SettingsBackup.Interfaces;

namespace LorlaLia.Infrastructure.SettingsBackup
{
    public class FileCopier : IFileCopier
    {
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;
        private readonly IFileLockedDetectorNotifier _fileLockedDetectorNotifier;

        public FileCopier(ILorlaLiaAnalytics lorlaLiaAnalytics, IFileLockedDetectorNotifier fileLockedDetectorNotifier = null)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _fileLockedDetectorNotifier = fileLockedDetectorNotifier ?? new FileLockedDetectorNotifier();
        }


        public void CopyFiles(string source, string destination)
        {
            try
            {
                CopyEachFile(source, destination);

                CopyTree(source, destination);
            }
            catch (Exception e)
            {
                _lorlaLiaAnalytics.TrackException(e, "An issue occurred in " + GetType().Name + " look in " + MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        ///   Warning: The copyTree can throw UnauthorizedAccessException 
        ///            if the Application does not have permission to write in that directory.<br />
        ///   This is especially common if the destination is a Progra(m)Data directory/subdirectory, often  C:\Documents and Settings\All Users\Application Data\...  and C:\Users\All Users\...
        /// </summary>
        private void CopyTree(string sourceDirectory, string destination)
        {
            var filePaths = Directory.GetFiles(sourceDirectory, "*.*", SearchOption.AllDirectories);
            foreach (var item in filePaths)
            {
                _fileLockedDetectorNotifier.EnsureFileIsNotLocked(item, GetType().Name + " look in " + MethodBase.GetCurrentMethod().Name);
                File.Copy(item, item.Replace(sourceDirectory, destination), overwrite: true);
            }
        }


        /// <summary>
        ///   Stop Creating Directories Error Message Accessing Root Directory > CreateAllSubdirectories(From,To)<br />
        ///   http://stackoverflow.com/a/5155678<br />
        ///   "    Exception ( Unauthorized Access Exception ) was thrown while doing this. The reason for that is 
        ///   because if you create a new folder it will always try to create that folder on the [Root Directory]<br />
        ///   So if you want to create one folder in two locations move the folder/file 
        ///   (with the System.IO wrapper) instead moving is more secure."
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="destination"></param>
        private static void CopyEachFile(string sourceDirectory, string destination)
        {
            var directoryPaths = Directory.GetDirectories(sourceDirectory, "*", SearchOption.AllDirectories);
            foreach (var item in directoryPaths)
            {
                if (!Directory.Exists(item.Replace(sourceDirectory, destination)))
                    Directory.CreateDirectory(item.Replace(sourceDirectory, destination));
            }
        }
    }
}
