/*
 * Builds the recent-files list with the given file first, followed by the earlier entries in their
 * order. Any exact, case-sensitive match of the given file is dropped from the earlier entries.
 */
using System;
using System.Collections.Generic;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings
{
   public class RecentFilesOrganizer : IRecentFilesOrganizer
   {
      public IEnumerable<string> ReorganizeRecentFiles(string topFile, IEnumerable<string> recentFiles)
      {
         if (recentFiles == null)
            throw new ArgumentNullException("recentFiles");

         const int MaxRecentFiles = 4;

         var newRecentsFiles = new List<string>();

         newRecentsFiles.Add(topFile);

         foreach (var fileName in recentFiles)
         {
            if (fileName != topFile)
            {
               newRecentsFiles.Add(fileName);
            }

            // The check follows each add, so the list can reach five entries: top "a" with recent
            // b, c, d, e, f yields a, b, c, d, e and stops before f.
            if (newRecentsFiles.Count > MaxRecentFiles)
            {
               break;
            }
         }

         return newRecentsFiles;
      }
   }
}
