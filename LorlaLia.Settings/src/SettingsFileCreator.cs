/*
 * Writes a new settings file holding only an empty ApplicationSettings element under an
 * LorlaliaConfiguration root, creating the parent folder first. This is the minimal shape
 * FileSettingsRepositoryReader accepts, since it only needs one ApplicationSettings element
 * anywhere in the tree.
 */
using System.IO;
using System.Xml.Linq;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings
{
   public class SettingsFileCreator : ISettingsFileCreator
   {
      private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
      private readonly IDirectoryServices directoryServices;

      public SettingsFileCreator(ILorlaLiaEnvironment lorlaLiaEnvironment, IDirectoryServices directoryServices)
      {
         this.lorlaLiaEnvironment = lorlaLiaEnvironment;
         this.directoryServices = directoryServices;
      }

      public void CreateBlank()
      {
         // Must run first, because the FileStream constructor fails with
         // DirectoryNotFoundException when the folder is missing.
         EnsureParentDirectoryExists();

         SaveBlankFile();
      }

      private void EnsureParentDirectoryExists()
      {
         directoryServices.EnsureFileParentDirectoryExists(lorlaLiaEnvironment.ApplicationSettingsPath);
      }

      private void SaveBlankFile()
      {
         // FileMode.Create replaces any existing file, so calling this on a populated settings
         // file discards its contents.
         using (var blankFile = new FileStream(lorlaLiaEnvironment.ApplicationSettingsPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
         {
            var blankConfiguration = BuildBlankConfiguration();
            blankConfiguration.Save(blankFile);
         }
      }

      private static XElement BuildBlankConfiguration()
      {
         var element = new XElement("LorlaliaConfiguration");
         var appSettingsElem = new XElement("ApplicationSettings");

         element.Add(appSettingsElem);
         return element;
      }
   }
}
