/*
 * Extracts a material backup archive into the application data folder, and throws
 * InvalidZipFileFormatException for any file that is not a zip archive. Each entry is extracted on
 * its own. Entries that would land outside the data folder are skipped, and so are existing files
 * that are locked, which keeps their current contents.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Ionic.Zip;
using LorlaLia.FileLockDetection.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Services
{
    public class MaterialRestoreService
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IFileLockedDetectorNotifier _fileLockedDetectorNotifier;

        public MaterialRestoreService(ILorlaLiaEnvironment lorlaLiaEnvironment, IFileLockedDetectorNotifier fileLockedDetectorNotifier)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _fileLockedDetectorNotifier = fileLockedDetectorNotifier;
        }

        public void RestoreMaterialsFromFile(string file)
        {
            var isZipFile = ZipFile.IsZipFile(file);
            if (!isZipFile) throw new LorlaLia.Services.InvalidZipFileFormatException();
            var zipFile = new ZipFile(file);

            var zipFileEntries = new ObservableCollection<ZipEntry>(zipFile.Entries);

            var localApplicationDataPath = _lorlaLiaEnvironment.ApplicationDataPath;

            foreach (var zipEntry in zipFileEntries)
            {
                // The entry name is appended to the data folder, so an entry such as "..\x.xml"
                // resolves above it and the check below skips it.
                var currentFile = new FileInfo(localApplicationDataPath + "\\" + zipEntry.FileName);
                if (!IsInsideDirectory(localApplicationDataPath, currentFile.FullName))
                {
                    continue;
                }

                if (currentFile.Exists)
                {
                    if (_fileLockedDetectorNotifier.IsFileLocked(currentFile.FullName))
                    {
                        continue;
                    }
                }

                // Extracts this one entry by name into the data folder, overwriting any existing
                // file.
                zipFile.Extract(zipEntry.FileName, localApplicationDataPath, true);
            }

        }

        private static bool IsInsideDirectory(string directory, string path)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
            // The trailing separator keeps C:\DataOld\a.xml from matching the base C:\Data, and
            // paths compare case-insensitively.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
