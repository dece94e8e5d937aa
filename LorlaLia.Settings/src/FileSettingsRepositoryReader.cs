/*
 * Reads the application settings XML file and hands its first ApplicationSettings element to the
 * element loader, which fills the settings repository. Load opens the file, parses it inside one
 * try block, checks that the data folder is writable, and finally starts the settings tracker.
 * Parse, validation and loader failures all go to the exception handler with a support message
 * instead of escaping. Only a failure to open the file leaves Load with an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using log4net;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Xml;

namespace LorlaLia.Settings
{
   public class FileSettingsRepositoryReader : ISettingsRepositoryReader
   {
      private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
      private readonly ILog log;
      private readonly IDirectoryServices directoryServices;
      private readonly INotificationDialog notificationDialog;
      private readonly ILorlaLiaFileSystem lorlaLiaFileSystem;
      private readonly ElementSettingsRepositoryLoader elementSettingsRepositoryLoader;
      private readonly IExceptionHandler exceptionHandler;
      private readonly ISettingsTracker settingsTracker;

      public FileSettingsRepositoryReader(ILorlaLiaEnvironment lorlaLiaEnvironment, ILog log,
                                          ElementSettingsRepositoryLoader elementSettingsRepositoryLoader,
                                          IDirectoryServices directoryServices,
                                          INotificationDialog notificationDialog,
                                          ILorlaLiaFileSystem lorlaLiaFileSystem,
                                          IExceptionHandler exceptionHandler,
                                          ISettingsTracker settingsTracker)
      {
         this.directoryServices = directoryServices;
         this.notificationDialog = notificationDialog;
         this.lorlaLiaFileSystem = lorlaLiaFileSystem;
         this.exceptionHandler = exceptionHandler;
         this.settingsTracker = settingsTracker;

         this.lorlaLiaEnvironment = lorlaLiaEnvironment;
         this.log = log;
         this.elementSettingsRepositoryLoader = elementSettingsRepositoryLoader;
      }

      public void Load()
      {
         // The open sits outside the try in LoadFileStream, so a missing or locked file throws out
         // of Load and the tracker is never started. FileShare.ReadWrite lets other handles keep
         // reading or writing the file while it is parsed.
         using (var settingsStream = lorlaLiaFileSystem.GetFileStream(lorlaLiaEnvironment.ApplicationSettingsPath,
                                                                    FileMode.Open, FileAccess.Read,
                                                                    FileShare.ReadWrite))
         {
            LoadFileStream(settingsStream);
         }

         // Runs after the stream is disposed and whatever LoadFileStream reported, so tracking
         // starts even when loading failed and the handler has shown the error.
         settingsTracker.Track();
      }

      private void LoadFileStream(Stream fileStream)
      {
         StartLoadLog();

         try
         {
            var doc = XDocument.Load(fileStream);

            // Descendants searches the whole tree, so the element is found at any depth. When
            // several exist, only the first is loaded and the rest are ignored.
            var applicationElems = doc.Descendants(XName.Get("ApplicationSettings")).ToList();

            ValidateSettingsConfigFile(applicationElems);

            var applicationSettingsElement = applicationElems.First();

            elementSettingsRepositoryLoader.Load(applicationSettingsElement);

            // Reached only after a successful load, so a failed parse also skips the writable
            // check.
            CheckWritableSettingsDirectory();
         }
         catch (Exception ex)
         {
            exceptionHandler.HandleWithCustomMessage(ex,
                                                     Resources.InvalidSettingsFileMessage + Environment.NewLine +
                                                     Resources.ContactSupportShouldIssuePersist);
         }
      }

      private void CheckWritableSettingsDirectory()
      {
         var isDirectoryWritable = directoryServices.IsDirectoryWritable(lorlaLiaEnvironment.ApplicationDataPath);

         if (isDirectoryWritable)
            return;

         var message = string.Format(Resources.NonWritableDataSettingsDirectory, lorlaLiaEnvironment.ApplicationDataPath);
         notificationDialog.ShowError(message);
      }

      private static void ValidateSettingsConfigFile(IEnumerable<XElement> applicationElems)
      {
         // An empty sequence throws here so that First below never sees an empty list. The throw
         // is caught by LoadFileStream and passed to the exception handler like any other load
         // error.
         if (!applicationElems.Any())
            throw new InvalidSettingsFileException(applicationElems.ToString());
      }

      private void StartLoadLog()
      {
         log.Debug("Loading settings file.");
      }
   }
}
