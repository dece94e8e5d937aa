/*
 * Stores, as plain strings, the folder and file name last used for seven kinds of file operation:
 * materials backup, library backup, open/save, and piece, edging, sheet and hardware
 * import/export. Only the open/save pair has a helper that fills both values from one full path;
 * the other pairs are set directly.
 */
using System.IO;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsLastRememberedPath : ISettingsLastRememberedPath
    {
        public string LastMaterialsBackupPath { get; set; }

        public string LastMaterialsBackupFileName { get; set; }

        public string LastOpenSavePath { get; set; }

        public string LastOpenSaveFileName { get; set; }

        public string LastPieceImportExportFileName { get; set; }

        public string LastPieceImportExportPath { get; set; }

        public string LastEdgingImportExportFileName { get; set; }

        public string LastEdgingImportExportPath { get; set; }

        public string LastSheetImportExportPath { get; set; }

        public string LastSheetImportExportFileName { get; set; }

        public string LastHardwareImportExportPath { get; set; }

        public string LastHardwareImportExportFileName { get; set; }

        public string LastLibraryBackupPath { get; set; }

        public string LastLibraryBackupFileName { get; set; }

        /// <summary>
        /// Splits one full path into its two parts, so a later dialog can reopen in that folder
        /// with that name suggested; for example "C:\jobs\kitchen.lz" gives "C:\jobs" and
        /// "kitchen.lz".
        /// </summary>
        public void UpdateLastOpenSavePath(string path)
        {
            this.LastOpenSavePath = Path.GetDirectoryName(path);
            this.LastOpenSaveFileName = Path.GetFileName(path);
        }
    }
}
