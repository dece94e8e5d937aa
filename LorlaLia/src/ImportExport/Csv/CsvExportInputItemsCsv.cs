/*
 * Writes the job's input items to a CSV file: a header row with the import column names, then the
 * rows of each top-level item, a group followed by its children. Every row carries an import id;
 * a top-level item names itself as parent and a group's children name the group, so an import of
 * the file rebuilds the same groups.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Export;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.ImportExport.Csv
{
    public class CsvExportInputItemsCsv : IExportInputItems
    {
        private readonly IJob _job;
        private readonly ICsvLineWriter _csvLineWriter;
        private readonly IImportColumns _importColumns;

        public CsvExportInputItemsCsv(IJob job, ICsvLineWriter csvLineWriter, IImportColumns importColumns)
        {
            _job = job;
            _csvLineWriter = csvLineWriter;
            _importColumns = importColumns;
        }

        public void Export(string fileName)
        {
            var lines = new List<string> { _csvLineWriter.Write(_importColumns.Select(c => c.Name)) };
            var importId = 1;
            foreach (var item in _job.Items.GetHighestLevelItems())
            {
                var rows = item.CreateExportItems(importId, importId).ToList();
                lines.AddRange(rows.Select(_csvLineWriter.Write));
                importId += rows.Count;
            }
            File.WriteAllLines(fileName, lines);
        }
    }
}
