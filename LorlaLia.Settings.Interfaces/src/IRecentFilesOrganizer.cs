/*
 * Returns a recent-files sequence rebuilt around a given top file.
 */
using System.Collections.Generic;

namespace LorlaLia.Settings.Interfaces
{
    public interface IRecentFilesOrganizer
    {
        IEnumerable<string> ReorganizeRecentFiles(string topFile, IEnumerable<string> recentFiles);
    }
}
