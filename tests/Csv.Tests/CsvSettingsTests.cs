using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Csv;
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

        [Fact]
        public void The_import_delimiter_dialog_puts_the_stored_settings_back_on_cancel()
        {
            _settings.Object.QuoteChar = "'";
            _settings.Object.DelimiterChar = "|";
            _settings.Object.UseDelimeterTab = true;
            var viewModel = new CsvImportDelimiterSettingsViewModel(_settings.Object);
            viewModel.QuoteChar = "\"";
            viewModel.DelimiterChar = ";";
            viewModel.UseDelimeterTab = false;

            viewModel.CancelCommand.Execute(null);

            var settings = _settings.Object;
            Assert.Equal(new object[] { "'", "|", true }, new object[] { settings.QuoteChar, settings.DelimiterChar, settings.UseDelimeterTab });
            Assert.False(viewModel.DialogResult);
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
