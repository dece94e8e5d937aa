/*
 * Exports a sequence of unique optimized sheets into a directory through a per-sheet exporter,
 * given a notification dialog, the export path and a file extension, and returns a success flag.
 */
using System.Collections.Generic;

using LorlaLia.Dialog.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Interfaces.OptimizedResults.Export
{
    public interface IExportAllUniqueLayoutsToDirectory
    {
        bool RunExport(
            IOptimizedSheetExport optimizedSheetExport,
            IEnumerable<IUniqueOptimizedSheet> uniqueOptimizedSheets,
            INotificationDialog notificationDialog,
            string exportPath,
            string fileExtension);
    }
}
