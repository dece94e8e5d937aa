using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Csv;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;
using Infrastructure.Tests;
using Xunit;

namespace Csv.Tests
{
    /// <summary>
    /// The CSV dialogs' view models, over the shared CSV settings, as their factories build them.
    /// Their messages come from the hidden language table, whose blob is not in the project.
    /// </summary>
    public class CsvSettingsTests
    {
        private readonly Fake<ISettingsCsv> _settings = new Fake<ISettingsCsv>();

        [Fact]
        public void The_import_delimiter_dialog_writes_its_reset_into_the_settings()
        {
            _settings.Object.QuoteChar = "'";
            _settings.Object.DelimiterChar = "|";
            _settings.Object.UseDelimeterComma = true;
            _settings.Object.UseDelimeterTab = true;
            var viewModel = new CsvImportDelimiterSettingsViewModel(_settings.Object);

            viewModel.ResetCsvSettingsCommand.Execute(null);

            var settings = _settings.Object;
            Assert.Equal("\"", settings.QuoteChar);
            Assert.Equal(CultureInfo.CurrentCulture.TextInfo.ListSeparator, settings.DelimiterChar);
            Assert.True(settings.UseDelimeterOther && settings.UseRegionalDelimeter && settings.CsvImportCsvImportExcludeFirstRow);
            Assert.False(settings.UseDelimeterComma || settings.UseDelimeterSemicolon || settings.UseDelimeterSpace || settings.UseDelimeterTab);
        }

        /// <summary>
        /// The delimiter dialog and the input items' import dialog (over a fake loader) write each
        /// edit into the settings at once; Cancel puts the stored values back.
        /// </summary>
        [Fact]
        public void The_import_dialogs_put_the_stored_settings_back_on_cancel()
        {
            var settings = _settings.Object;
            settings.QuoteChar = "'";
            settings.DelimiterChar = "|";
            settings.UseDelimeterTab = true;
            var viewModel = new CsvImportDelimiterSettingsViewModel(settings);
            viewModel.QuoteChar = "\"";
            viewModel.DelimiterChar = ";";
            viewModel.UseDelimeterTab = false;

            viewModel.CancelCommand.Execute(null);

            Assert.Equal(new object[] { "'", "|", true }, new object[] { settings.QuoteChar, settings.DelimiterChar, settings.UseDelimeterTab });
            Assert.False(viewModel.DialogResult);

            var loader = new Fake<ICsvDataLoader>().On("GetImportColumns", new Fake<IImportColumns>().Object);
            var rows = new Fake<ICsvRowFactory>().On("GenerateHeaderRow", new Fake<ICsvRow>().Object);
            var importDialog = new CsvImportDialogSelectorViewModel(new Fake<IDataSourceImportInputItems>().Object, loader.Object, settings,
                rows.Object, new Fake<ICsvColumnFactory>().Object);
            importDialog.QuoteChar = "\"";
            importDialog.DelimiterChar = ";";

            importDialog.CancelCommand.Execute(null);

            Assert.Equal(new[] { "'", "|" }, new[] { settings.QuoteChar, settings.DelimiterChar });
        }

        /// <summary>
        /// Selecting checks the quote against the separator before anything is written back, and
        /// the check's message stops the selection at the hidden table, so the settings keep the
        /// filled-in separator.
        /// </summary>
        [Fact]
        public void The_export_dialog_stops_at_the_hidden_qualifier_message_before_writing_its_choices()
        {
            _settings.Object.ExportDelimeterChar = " ";
            _settings.Object.QuoteChar = "\"";
            var viewModel = new CsvExportSettingsSelectorViewModel(_settings.Object);
            Assert.Equal(CultureInfo.CurrentCulture.TextInfo.ListSeparator, viewModel.ExportDelimeterChar);
            viewModel.ExportDelimeterChar = "|";

            var stop = Assert.Throws<TypeInitializationException>(() => viewModel.SelectCommand.Execute(null));

            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
            Assert.Equal(CultureInfo.CurrentCulture.TextInfo.ListSeparator, _settings.Object.ExportDelimeterChar);
            Assert.False(viewModel.DialogResult);
        }

        [Fact]
        public void Unrecognised_columns_take_remembered_and_chosen_replacements_which_are_remembered()
        {
            var repository = new Fake<IColumnsRepository>()
                .On("Load", new Dictionary<string, string> { { "Len", "Length" }, { "Old", "Thickness" } });
            var viewModel = new UnrecognisedCsvColumnSelectorViewModel(
                new[] { "Length", "Width" }, new[] { "Len", "Wid", "Note" }, repository.Object);

            viewModel.Columns.Single(column => column.ColumnName == "Wid").ReplacementColumn = "Width";
            viewModel.OkCommand.Execute(null);

            Assert.True(viewModel.DialogResult);
            var resolved = viewModel.ResolvedUnmappedData;
            Assert.Equal(new[] { "Len>Length", "Wid>Width" }, resolved.ColumnData.Select(column => column.ColumnName + ">" + column.ReplacementColumn));
            Assert.Equal(new[] { "Len>Length", "Old>Thickness", "Wid>Width" },
                resolved.SaveColumns.Select(pair => pair.Key + ">" + pair.Value).OrderBy(pair => pair));
        }
    }
}
