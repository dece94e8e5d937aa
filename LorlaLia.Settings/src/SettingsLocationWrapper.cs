/*
 * Holds the custom settings-location state shared by the location reader, the writer and their
 * callers: whether a custom file is used and its path, plus a second pair for the
 * application-start values. Each property is a plain get and set over its own field, so the two
 * pairs never change each other.
 */
using System.Diagnostics;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings
{
   public class SettingsLocationWrapper : ISettingsLocationWrapper
   {
      /// <summary>
      /// Hidden in the debugger so only the properties show, not their duplicate backing fields.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string extendedPath;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private bool useExtendedPath;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string customSettingsLocationApplicationStart;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private bool useCustomSettingsLocationApplicationStart;

      public string CustomSettingsFileLocation
      {
         get { return extendedPath; }
         set { extendedPath = value; }
      }

      public bool UseCustomSettingsLocation
      {
         get { return useExtendedPath; }
         set { useExtendedPath = value; }
      }

      public string CustomSettingsLocationApplicationStart
      {
         get { return customSettingsLocationApplicationStart; }
         set { customSettingsLocationApplicationStart = value; }
      }

      public bool UseCustomSettingsLocationApplicationStart
      {
         get { return useCustomSettingsLocationApplicationStart; }
         set { useCustomSettingsLocationApplicationStart = value; }
      }
   }
}
