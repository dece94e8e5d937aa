/*
 * Reads the optional settings-location file, which records whether a custom settings file is in
 * use and where it lives, and passes its first SettingsLocation element to the location loader. If
 * the file is absent, nothing happens. After loading, the shared location wrapper is checked, and
 * an error dialog is shown when a custom location is switched on but its file does not exist. Load
 * failures go to the exception handler with a location-specific message rather than escaping.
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
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Settings
{
   public class SettingsLocationRepositoryReader : ISettingsLocationRepositoryReader
   {
      private readonly ILorlaLiaFileSystem lorlaLiaFileSystem;
      private readonly ILorlaLiaEnvironment environment;
      private readonly ILog log;
      private readonly IElementSettingsLocationRepositoryLoader settingLocationRepositoryLoader;
      private readonly IExceptionHandler exceptionHandler;
      private readonly ISettingsLocationWrapper settingsLocationWrapper;
      private readonly INotificationDialog notificationDialog;
      private readonly ILorlaLiaXDocument lorlaLiaXDocument;

      public SettingsLocationRepositoryReader(ILorlaLiaFileSystem lorlaLiaFileSystem, ILorlaLiaEnvironment environment, ILog log,
                                              IElementSettingsLocationRepositoryLoader settingLocationRepositoryLoader,
                                              IExceptionHandler exceptionHandler,
                                              ISettingsLocationWrapper settingsLocationWrapper,
                                              INotificationDialog notificationDialog,
                                              ILorlaLiaXDocument lorlaLiaXDocument)
      {
         this.lorlaLiaFileSystem = lorlaLiaFileSystem;
         this.environment = environment;
         this.log = log;
         this.settingLocationRepositoryLoader = settingLocationRepositoryLoader;
         this.exceptionHandler = exceptionHandler;
         this.settingsLocationWrapper = settingsLocationWrapper;
         this.notificationDialog = notificationDialog;
         this.lorlaLiaXDocument = lorlaLiaXDocument;
      }

      public void Load()
      {
         // A missing location file is treated as normal rather than as an error. The wrapper is
         // left untouched and no dialog is shown.
         if (!lorlaLiaFileSystem.FileExists(environment.ApplicationSettingsLocationPath))
            return;

         using (var settingsStream = lorlaLiaFileSystem.GetFileStream(environment.ApplicationSettingsLocationPath,
                                                                    FileMode.Open, FileAccess.Read,
                                                                    FileShare.ReadWrite))
         {
            // Logging happens only once the file has opened, so a skipped or unopenable file
            // leaves no debug entry.
            BeginLoadLog();
            LoadFileStream(settingsStream);
         }

         // Runs whether or not LoadFileStream succeeded. On failure the handler has already
         // reported it, and the wrapper holds whatever it held before.
         if (settingsLocationWrapper.UseCustomSettingsLocation)
         {
            if (!lorlaLiaFileSystem.FileExists(settingsLocationWrapper.CustomSettingsFileLocation))
            {
               // The dialog only warns: Load still returns normally and does not switch the custom
               // location off.
               notificationDialog.ShowError(string.Format(Resources.CustomSettingsFileNotFound, settingsLocationWrapper.CustomSettingsFileLocation),
                                            Resources.FileNotFound);
            }
         }
      }

      private void LoadFileStream(Stream fileStream)
      {
         try
         {
            var doc = lorlaLiaXDocument.Load(fileStream);

            // The writer's root is named SettingsLocation, and Descendants on a document includes
            // the root element, so a file that writer produced is found here.
            var applicationElems = doc.Descendants(XName.Get("SettingsLocation")).ToList();

            ValidateSettingsConfigFile(applicationElems);

            var applicationSettingsElement = applicationElems.First();

            settingLocationRepositoryLoader.Load(applicationSettingsElement);
         }
         catch (Exception ex)
         {
            exceptionHandler.HandleWithCustomMessage(ex, Resources.ErrorLoadingSettingsLocation);
         }
      }

      private static void ValidateSettingsConfigFile(IEnumerable<XElement> applicationElems)
      {
         // Throwing before First keeps that call from failing on an empty list and routes the
         // error through the handler in LoadFileStream.
         if (!applicationElems.Any())
            throw new InvalidSettingsLocationFileException(applicationElems.ToString());
      }

      private void BeginLoadLog()
      {
         log.Debug("Loading settings location file.");
      }
   }
}
