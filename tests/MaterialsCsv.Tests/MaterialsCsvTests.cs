using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infrastructure.Tests;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Csv;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Materials;
using LorlaLia.Materials.Csv;
using LorlaLia.Materials.Interfaces;
using Xunit;

namespace MaterialsCsv.Tests
{
    /// <summary>
    /// The materials CSV import and export (056) into and from the program's materials library.
    /// Every CSV column is named by the hidden language table, whose blob is not in the project:
    /// a CSV source names its columns as it is made and a writer as it writes its header, so each
    /// job runs up to there and the tests below check what it has done by then.
    /// </summary>
    public class MaterialsCsvTests : IDisposable
    {
        private const string HiddenTable = "Embedded.EncodedStringTable";
        private readonly MaterialsProgram _program = new MaterialsProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        /// <summary>
        /// An import remembers the file, counts the attempt and opens the file with the CSV
        /// settings; its source then stops at the hidden column names, before the library changes.
        /// </summary>
        private void AssertImportStopsAtTheColumnNames(Action<string> importCsv, Func<string> rememberedFolder,
            Func<string> rememberedName, string trackedEvent, Func<int> libraryCount)
        {
            var before = libraryCount();
            var file = _program.CsvFile("Name|Thickness\r\nOak|18\r\n");

            Assert.Equal(HiddenTable, HiddenTables.Innermost(Record.Exception(() => importCsv(file))));

            Assert.Equal(_program.Folder, rememberedFolder());
            Assert.Equal("materials.csv", rememberedName());
            Assert.Equal(trackedEvent, _program.Analytics.CallsTo("TrackEvent").Single()[0]);
            var opened = _program.DataSources.CallsTo("Create").Single();
            Assert.Equal(file, opened[0]);
            Assert.Same(_program.Csv, opened[1]);
            Assert.Equal(before, libraryCount());
            Assert.False(Directory.Exists(Path.Combine(_program.Folder, "Sheet")));
        }

        [Fact]
        public void Sheet_import_remembers_and_opens_the_file_then_stops_at_the_hidden_column_names()
        {
            _program.Sheet("Pine");
            var path = _program.LastRememberedPath;
            AssertImportStopsAtTheColumnNames(_program.ImportSheet.ImportCsv, () => path.LastSheetImportExportPath,
                () => path.LastSheetImportExportFileName, "Materials Imported", () => _program.SheetMaterials.Count);
        }

        [Fact]
        public void Edging_import_remembers_and_opens_the_file_then_stops_at_the_hidden_column_names()
        {
            var path = _program.LastRememberedPath;
            AssertImportStopsAtTheColumnNames(_program.ImportEdging.ImportCsv, () => path.LastEdgingImportExportPath,
                () => path.LastEdgingImportExportFileName, "Import Edging From CSV", () => _program.EdgingMaterials.Count());
        }

        [Fact]
        public void Hardware_import_remembers_and_opens_the_file_then_stops_at_the_hidden_column_names()
        {
            _program.Hardware("Hinge");
            var path = _program.LastRememberedPath;
            AssertImportStopsAtTheColumnNames(_program.ImportHardware.ImportCsv, () => path.LastHardwareImportExportPath,
                () => path.LastHardwareImportExportFileName, "Import Hardware From CSV", () => _program.HardwareMaterials.Count);
        }

        /// <summary>
        /// An export remembers the file, then its writer stops at the hidden header names; the
        /// exporter reports that through the exception handler and writes nothing.
        /// </summary>
        private void AssertExportIsReportedAtTheHeader(Action<string> exportCsv, Func<string> rememberedFolder, Func<string> rememberedName)
        {
            var file = Path.Combine(_program.Folder, "export.csv");

            exportCsv(file);

            Assert.Equal(_program.Folder, rememberedFolder());
            Assert.Equal("export.csv", rememberedName());
            Assert.Single(_program.Dialog.CallsTo("ShowError"));
            Assert.Empty(_program.TextFileWriter.CallsTo("Write"));
        }

        [Fact]
        public void Sheet_export_remembers_the_file_and_reports_the_stop_at_the_hidden_header()
        {
            _program.Sheet("Oak");
            var path = _program.LastRememberedPath;
            AssertExportIsReportedAtTheHeader(_program.ExportSheet.ExportCsv, () => path.LastSheetImportExportPath, () => path.LastSheetImportExportFileName);
        }

        [Fact]
        public void Edging_export_remembers_the_file_and_reports_the_stop_at_the_hidden_header()
        {
            var path = _program.LastRememberedPath;
            AssertExportIsReportedAtTheHeader(_program.ExportEdging.ExportCsv, () => path.LastEdgingImportExportPath, () => path.LastEdgingImportExportFileName);
        }

        [Fact]
        public void Hardware_export_remembers_the_file_and_reports_the_stop_at_the_hidden_header()
        {
            _program.Hardware("Hinge");
            var path = _program.LastRememberedPath;
            AssertExportIsReportedAtTheHeader(_program.ExportHardware.ExportCsv, () => path.LastHardwareImportExportPath, () => path.LastHardwareImportExportFileName);
        }

        /// <summary>
        /// The header checks an import makes before it reads rows: a renamed column is reported
        /// both as an unrecognised file column and as a missing expected one, and the columns found
        /// take their header positions while a column mapped earlier keeps its mapping.
        /// </summary>
        [Fact]
        public void Header_checks_report_an_unrecognised_column_and_map_the_known_ones_by_position()
        {
            var columns = new List<ICsvColumn> { new CsvColumn("Name"), new CsvColumn("Thickness"), new CsvColumn("Length") };
            var header = new List<string> { "Thickness", "Len", "Name" };

            Assert.Equal(new[] { "Len" }, new CsvUnrecognisedColumnDeterminer().DetermineUnrecognisedColumns(header, columns));
            Assert.Equal(new[] { "Length" }, new CsvMissingColumnDeterminer().DetermineMissingColumns(header, columns));

            columns[2].Index = "1";
            new CsvColumnOrderDeterminer(columns).DetermineColumnIndexes(header);
            Assert.Equal(new[] { "2", "0", "1" }, columns.Select(c => c.Index));
            Assert.Equal("-1", new CsvColumn("Width").Index);
        }

        private sealed class Source : IMaterialsSource<ISheetMaterial>
        {
            public List<ISheetMaterial> Materials = new List<ISheetMaterial>();
            public IEnumerable<ISheetMaterial> GetMaterials() => Materials;
        }

        private ISheetMaterial Read(string name, double thickness)
        {
            var sheet = _program.SheetMaterialFactory.Create();
            sheet.Name = name;
            sheet.Thickness = thickness;
            return sheet;
        }

        /// <summary>
        /// Materials read from a file merge into the library by name: a known name replaces the
        /// library's material under its UID, a new name is added, and the rest stay.
        /// </summary>
        [Fact]
        public void Imported_materials_replace_same_named_ones_under_their_uid_and_add_the_rest()
        {
            var oak = _program.Sheet("Oak");
            _program.Sheet("Pine");
            var source = new Source { Materials = { Read("Oak", 25), Read("Birch", 18) } };

            var result = new MaterialsImporter<ISheetMaterial>().Import(source, _program.SheetMaterials);

            Assert.Equal(new[] { 1, 1, 1 }, new[] { result.Added, result.Updated, result.Unaffected });
            Assert.Equal(25, _program.SheetMaterials.GetMaterialByUID(oak.UID).Thickness);
            Assert.Equal(new[] { "Birch", "Oak", "Pine" }, _program.SheetMaterials.Select(m => m.Name).OrderBy(n => n));
        }

        /// <summary>
        /// A file naming one material twice is rejected before the library changes; the program's
        /// notifier hands the rejection (its message reads the hidden table) to the exception
        /// handler, which shows it, instead of throwing.
        /// </summary>
        [Fact]
        public void A_file_naming_a_material_twice_is_rejected_and_reported_without_changing_the_library()
        {
            _program.Sheet("Oak");
            var source = new Source { Materials = { Read("Birch", 18), Read("Birch", 25) } };

            Assert.Equal(HiddenTable, HiddenTables.Innermost(Record.Exception(() => new MaterialsImporter<ISheetMaterial>().Import(source, _program.SheetMaterials))));
            _program.ImporterFactory<ISheetMaterial>(_program.SheetMaterials).Create().Import(source);

            Assert.Equal(new[] { "Oak" }, _program.SheetMaterials.Select(m => m.Name));
            Assert.Single(_program.Dialog.CallsTo("ShowError"));
        }
    }
}
