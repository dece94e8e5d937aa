/*
 * Writes every unique layout into one folder through the given exporter, numbering the files in
 * the order of the layouts (1.dxf, 2.dxf, ...), and tells the user when all are written. A layout
 * that fails stops the export and is reported with the reason.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizedResults.Export
{
    public class ExportAllUniqueLayoutsToDirectory : IExportAllUniqueLayoutsToDirectory
    {
        public bool RunExport(IOptimizedSheetExport optimizedSheetExport, IEnumerable<IUniqueOptimizedSheet> uniqueOptimizedSheets,
            INotificationDialog notificationDialog, string exportPath, string fileExtension)
        {
            var number = 0;
            foreach (var uniqueOptimizedSheet in uniqueOptimizedSheets)
            {
                var fileName = Path.Combine(exportPath, ++number + "." + fileExtension);
                try
                {
                    if (!optimizedSheetExport.Export(uniqueOptimizedSheet, fileName))
                    {
                        notificationDialog.ShowError(Resources.ErrorExporting + Resources.Separator + fileName);
                        return false;
                    }
                }
                catch (Exception e)
                {
                    notificationDialog.ShowError(Resources.ErrorExporting + Resources.Separator + e.Message);
                    return false;
                }
            }

            notificationDialog.ShowInformation(Resources.ExportComplete);
            return true;
        }
    }
}
