/*
 * One format the layouts can be exported to: its name, the prompt that exports the current layout
 * to a file the user picks, the exporter that writes one layout to a given file, and the file
 * extension used when every layout is written to a folder.
 */
using LorlaLia.Interfaces.OptimizedResults.Export;

namespace LorlaLia.OptimizedResults.Export
{
    public class ExportFormat
    {
        public ExportFormat(string name, IPromptOptimizedSheetExport promptOptimizedSheetExport,
            IOptimizedSheetExport optimizedSheetExport, string fileExtension)
        {
            Name = name;
            PromptOptimizedSheetExport = promptOptimizedSheetExport;
            OptimizedSheetExport = optimizedSheetExport;
            FileExtension = fileExtension;
        }

        public string Name { get; private set; }

        public IPromptOptimizedSheetExport PromptOptimizedSheetExport { get; private set; }

        public IOptimizedSheetExport OptimizedSheetExport { get; private set; }

        public string FileExtension { get; private set; }
    }
}
