/*
 * Reports whether the application settings file is present by checking the disk directly through
 * File.Exists. It also returns false for a path that is invalid or cannot be accessed.
 */
using System.IO;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings
{
   public class SettingsFileExistenceChecker : ISettingsFileExistenceChecker
   {
      private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

      public SettingsFileExistenceChecker(ILorlaLiaEnvironment lorlaLiaEnvironment)
      {
         this.lorlaLiaEnvironment = lorlaLiaEnvironment;
      }

      public bool Exists()
      {
         if (!File.Exists(lorlaLiaEnvironment.ApplicationSettingsPath))
            return false;

         return true;
      }
   }
}
