/*
 * Remembers the folder and name of the last imported pieces file, so the next import or export
 * dialog opens there.
 */
using System.IO;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.ImportExport
{
    public class LastPieceImportSettingsUpdater
    {
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;

        public LastPieceImportSettingsUpdater(ISettingsLastRememberedPath settingsLastRememberedPath)
        {
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        public void Update(string fileName)
        {
            _settingsLastRememberedPath.LastPieceImportExportPath = Path.GetDirectoryName(fileName);
            _settingsLastRememberedPath.LastPieceImportExportFileName = Path.GetFileName(fileName);
        }
    }
}
