/*
 * Remembers last-used folder and file name pairs for opening and saving, for material and library
 * backups, and for piece, edging, sheet and hardware import or export.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsLastRememberedPath
    {
        string LastMaterialsBackupPath { get; set; }
        string LastMaterialsBackupFileName { get; set; }
        string LastOpenSavePath { get; set; }
        string LastOpenSaveFileName { get; set; }
        string LastPieceImportExportFileName { get; set; }
        string LastPieceImportExportPath { get; set; }
        string LastEdgingImportExportFileName { get; set; }
        string LastEdgingImportExportPath { get; set; }
        string LastSheetImportExportPath { get; set; }
        string LastSheetImportExportFileName { get; set; }
        string LastHardwareImportExportPath { get; set; }
        string LastHardwareImportExportFileName { get; set; }
        string LastLibraryBackupPath { get; set; }
        string LastLibraryBackupFileName { get; set; }
        
        /// <summary>
        /// Takes a single path string, unlike the separate folder and file properties above.
        /// </summary>
        void UpdateLastOpenSavePath(string path);
    }
}
