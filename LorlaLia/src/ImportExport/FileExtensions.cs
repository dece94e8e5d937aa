/*
 * Makes a uniquely named copy of a source file in the application temp folder, and deletes such
 * copies through the safe file deleter. The temp folder is created first. If that fails, the
 * result reports failure with an empty path and no copy is attempted. If the first copy attempt
 * throws, the locked-file notifier is called and the copy is tried once more. Exceptions from that
 * second attempt go to the exception handler instead of reaching the caller.
 */
namespace LorlaLia.ImportExport
{
    using LorlaLia.FileLockDetection.Interfaces;
    using LorlaLia.Handlers;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Interfaces.ImportExport;
    using LorlaLia.Services.Interfaces;
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    public class FileExtensions : IFileExtensions
    {
        private readonly ILorlaLiaEnvironment _environment;
        private readonly IFileLockedDetectorNotifier _fileLockedDetectorNotifier;
        private readonly IDirectoryServices _directoryServices;
        private readonly ISafeFileDeleter _safeFileDeleter;
        private readonly IExceptionHandler _exceptionHandler;

        public FileExtensions(ILorlaLiaEnvironment environment, IFileLockedDetectorNotifier fileLockedDetectorNotifier,
                              IDirectoryServices directoryServices, ISafeFileDeleter safeFileDeleter,
                              IExceptionHandler exceptionHandler)
        {
            _directoryServices = directoryServices;
            _safeFileDeleter = safeFileDeleter;
            _exceptionHandler = exceptionHandler;
            _environment = environment;
            _fileLockedDetectorNotifier = fileLockedDetectorNotifier;
        }

        public void RemoveFile(string file)
        {
            _safeFileDeleter.Delete(file);
        }

        public ICreateFileResult CreateTempCopy(string fileName)
        {
            var successful = _directoryServices.EnsureDirectoryExists(_environment.ApplicationTempPath);
            if (!successful)
            {
                return new CreateFileResult { Successful = false, FilePath = "" };
            }

            // The GUID prefix stops same-named files from different folders from colliding in the
            // shared temp folder. Only the text after the last backslash is kept, so a source path
            // ending in \jobs\cuts.csv becomes "<guid>_cuts.csv".
            string tempFileName = Guid.NewGuid() + "_" + fileName.Split('\\').Last();
            string fileTempFullName = _environment.ApplicationTempPath + @"\" + tempFileName;

            try
            {
                try
                {
                    File.Copy(fileName, fileTempFullName, true);
                }
                catch
                {
                    // The copy can fail because another program holds the file open. The notifier
                    // gets the file and a context string made of this class name and the current
                    // method name, here "FileExtensions CreateTempCopy".
                    _fileLockedDetectorNotifier.EnsureFileIsNotLocked(fileName,
                                                                      GetType().Name + " " +
                                                                      MethodBase.GetCurrentMethod().Name);
                    File.Copy(fileName, fileTempFullName, true);
                }
            }
            catch (Exception ex)
            {
                _exceptionHandler.HandleWithTracing(ex);
                return new CreateFileResult { Successful = false, FilePath = "" };
            }

            return new CreateFileResult { Successful = true, FilePath = fileTempFullName };
        }
    }
}
