/*
 * Remembers the last export mode and, for each export format, the last folder and file name, plus
 * the export-all format and folder.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsExportDiagram
    {
        string LastExportMode { get; set; }
        string LastDxfSavePath { get; set; }
        string LastDxfSaveFileName { get; set; }
        string LastCixSavePath { get; set; }
        string LastCixSaveFileName { get; set; }
        string LastArdisSavePath { get; set; }
        string LastArdisSaveFileName { get; set; }
        string LastPngSavePath { get; set; }
        string LastPngSaveFileName { get; set; }
        string LastSavedExportAllFormat { get; set; }
        string LastExportAllSavePath { get; set; }
        /// <summary>
        /// Takes one file name and updates the remembered PNG location from it, instead of setting
        /// the path and name separately.
        /// </summary>
        void UpdateLastSavedPngPath(string fileName);
    }
}
