/*
 * Stores the last export mode, plus the last save folder and file name for each export format.
 * Only the PNG pair has a helper that fills both from one full path.
 */
namespace LorlaLia.Settings.Entity
{
    using LorlaLia.Settings.Interfaces;

    public class SettingsExportDiagram : ISettingsExportDiagram
    {
        public SettingsExportDiagram()
        {
        }

        public string LastExportMode { get; set; }

        public string LastDxfSavePath { get; set; }

        public string LastDxfSaveFileName { get; set; }

        public string LastCixSavePath { get; set; }

        public string LastCixSaveFileName { get; set; }

        public string LastArdisSavePath { get; set; }

        public string LastArdisSaveFileName { get; set; }

        public string LastPngSavePath { get; set; }

        public string LastPngSaveFileName { get; set; }

        public string LastSavedExportAllFormat { get; set; }

        public string LastExportAllSavePath { get; set; }

        /// <summary>
        /// Splits a full path into its two parts. For example, C:\out\plan.png sets LastPngSavePath
        /// to C:\out and LastPngSaveFileName to plan.png, while a bare file name leaves the path
        /// empty.
        /// </summary>
        public void UpdateLastSavedPngPath(string fileName)
        {
            LastPngSavePath = System.IO.Path.GetDirectoryName(fileName);
            LastPngSaveFileName = System.IO.Path.GetFileName(fileName);
        }
    }
}
