/*
 * Restores the library from a zip backup and reloads it. Restore opens a zip picker that starts at
 * the last remembered backup folder and file name. It passes RestoreLibraryFromZipByPath along as
 * the handler for the chosen path. That handler checks the archive, extracts it over the library
 * folder, remembers the path for next time and reloads. Reloading clears the shared item
 * collection, refills it from the repository reader and publishes LibraryItemsRestored so
 * listeners can refresh.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using Microsoft.Practices.Prism.Events;
using System;
using System.IO;
using LorlaLia.EventAggregation;
using LorlaLia.Handlers;
using LorlaLia.Metrics.Interfaces;
using System.Reflection;
using LorlaLia.Backup;
using Ionic.Zip;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Domain.Library
{
    public class LibraryRestoreService : ILibraryRestoreService
    {
        private readonly IZipOpenDialogFactory _zipOpenDialogFactory;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILibraryRepositoryReader _libraryRepositoryReader;
        private ILibraryItems _libraryItems;
        private readonly IEventAggregator _eventAggregator;
        private readonly IExceptionHandler _exceptionHandler;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public LibraryRestoreService(IZipOpenDialogFactory zipOpenDialogFactory, ILorlaLiaEnvironment lorlaLiaEnvironment, ISettingsLastRememberedPath settingsLastRememberedPath, 
            ILibraryRepositoryReader libraryRepositoryReader, IEventAggregator eventAggregator, 
            ILibraryItems libraryItems, IExceptionHandler exceptionHandler, ILorlaLiaAnalytics analytics)
        {
            _eventAggregator = eventAggregator;
            _libraryItems = libraryItems;
            _exceptionHandler = exceptionHandler;
            _lorlaLiaAnalytics = analytics;
            _libraryRepositoryReader = libraryRepositoryReader;
            _zipOpenDialogFactory = zipOpenDialogFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        /// <summary>
        /// Prompt user to select a zip file and replace library with content selected.
        /// </summary>
        public void Restore()
        {
            _lorlaLiaAnalytics.TrackEvent("RestoreLibrary", null);
            _zipOpenDialogFactory.OpenZip(_settingsLastRememberedPath.LastLibraryBackupPath, _settingsLastRememberedPath.LastLibraryBackupFileName, RestoreLibraryFromZipByPath);
        }

        public void TryLoadLibraryItems()
        {
            try
            {
                // Cleared before loading, so if Load throws, the collection stays empty and only
                // the error message is shown.
                _libraryItems.Clear();
                var itemsReadFromXmlFiles = _libraryRepositoryReader.Load();
                _libraryItems.InsertItems(itemsReadFromXmlFiles);
                // Published only after the new items are inserted; the payload is null.
                _eventAggregator.GetEvent<LibraryItemsRestored>().Publish(null);
            }
            catch (Exception exception)
            {
                _exceptionHandler.HandleWithCustomMessage(exception, Resources.ErrorLoadingLibraryItems + Resources.Dash + exception.Message);
            }
        }

        private void RestoreLibraryFromZipByPath(string path)
        {
            try
            {
                RestoreLibraryFromZipFile(path);
            }
            catch (InvalidZipFileFormatException exception)
            {
                // Only an invalid archive is handled here, and both checks fail before any
                // extraction, so the library files stay as they were. The path is still remembered
                // and the library still reloaded, but any other exception leaves the method before
                // those steps.
                _exceptionHandler.HandleWithCustomMessage(exception, @"Unable to load error because zip file is invalid. Library unchanged.");
            }
            _settingsLastRememberedPath.LastLibraryBackupPath = Path.GetDirectoryName(path);
            _settingsLastRememberedPath.LastLibraryBackupFileName = Path.GetFileName(path);
            TryLoadLibraryItems();
        }

        private void RestoreLibraryFromZipFile(string path)
        {
            if (!ZipFile.IsZipFile(path))
            {
                throw new InvalidZipFileFormatException();
            }

            using (var zip = new ZipFile(path))
            {
                string libraryPath = _lorlaLiaEnvironment.ApplicationLibraryPath;
                // Every entry is checked before any is extracted, so a single entry outside the folder
                // rejects the whole archive and nothing is written.
                foreach (var entry in zip.Entries)
                {
                    if (!IsInsideFolder(libraryPath, entry.FileName))
                    {
                        throw new InvalidZipFileFormatException();
                    }
                }
                // Passing true overwrites existing files, while library files that are not in the
                // archive are left in place.
                zip.ExtractAll(libraryPath, true);
            }
        }

        private static bool IsInsideFolder(string folder, string entryName)
        {
            // An empty or null folder falls back to the current directory.
            var baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator stops a sibling folder with the same prefix from passing.
            // With a base of C:\Lib\, the path C:\Library2\a.xml does not match, whereas a bare
            // C:\Lib would.
            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFullPath += Path.DirectorySeparatorChar;
            }
            var targetFullPath = Path.GetFullPath(Path.Combine(baseFullPath, entryName));
            // The comparison ignores case, and an entry such as ../x.xml resolves above the base
            // and returns false.
            return targetFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
