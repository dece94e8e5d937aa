using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Core.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings;
using LorlaLia.Settings.Entity;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Registry;
using LorlaLia.Settings.Xml;
using Microsoft.Win32;
using Infrastructure.Tests;
using Xunit;

namespace Settings.Tests
{
    public class SettingsTests : IDisposable
    {
        private readonly ProgramSettings _program = new ProgramSettings();

        public void Dispose()
        {
            _program.Dispose();
        }

        /// <summary>
        /// The hidden language table the loaders read their default texts from; its blob is not in
        /// the project, so reading it stops the load.
        /// </summary>
        private static void AssertStoppedAtHiddenText(Exception exception)
        {
            var stop = Assert.IsType<TypeInitializationException>(exception);
            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
        }

        /// <summary>
        /// First start: no settings file, so a blank one is created and loaded with the defaults;
        /// then settings change, are saved and are read back by a fresh start. Every load stops where
        /// a section reads a default text from the hidden language table (tax on the blank file, the
        /// CSV import columns on a saved one); the sections before it are loaded.
        /// </summary>
        [Fact]
        public void FirstStart_LoadsDefaults_ThenChangedSettingsAreSavedAndReadBack()
        {
            Assert.False(_program.ExistenceChecker.Exists());
            _program.FileCreator.CreateBlank();
            Assert.True(_program.ExistenceChecker.Exists());

            AssertStoppedAtHiddenText(Record.Exception(() => _program.Reader.Load()));
            Assert.Equal(2, _program.InputItemPanel.PieceRotationType);
            Assert.True(_program.InputItemPanel.PanelShowEdgingFields);
            Assert.Equal("Diagram.png", _program.ExportDiagram.LastPngSaveFileName);
            Assert.Equal(CultureInfo.CurrentCulture.TextInfo.ListSeparator, _program.Csv.CellSeparators.Single());
            Assert.Equal(2, _program.Optimizer.OptimizationNoStages);
            Assert.Equal(SettingsOptimizer.DefaultOptimizationLevels, _program.Optimizer.OptimizationLevel);

            _program.InputItemPanel.MinPieceLength = 12.5;
            _program.InputItemPanel.PieceRotationType = 1;
            _program.Delivery.StartupDeliveryCharge = 45.5m;
            _program.Delivery.StartupDeliveryCountry = "Portugal";
            _program.ExportDiagram.LastDxfSavePath = Path.Combine(_program.Folder, "Dxf");
            _program.Writer.Save();

            using (var restarted = new ProgramSettings(_program.Folder))
            {
                AssertStoppedAtHiddenText(Record.Exception(() => restarted.Reader.Load()));
                Assert.Equal(12.5, restarted.InputItemPanel.MinPieceLength);
                Assert.Equal(1, restarted.InputItemPanel.PieceRotationType);
                Assert.Equal(45.5m, restarted.Delivery.StartupDeliveryCharge);
                Assert.Equal("Portugal", restarted.Delivery.StartupDeliveryCountry);
                Assert.Equal(Path.Combine(_program.Folder, "Dxf"), restarted.ExportDiagram.LastDxfSavePath);
            }
        }

        /// <summary>
        /// Each section is written under the names its loader reads, so what the user changed comes
        /// back after a restart. The writer also makes the settings folder when it is missing. The
        /// CSV section reads its flat options and then stops at the import columns, whose default
        /// text is hidden; sections whose loaders start with a hidden default (tax, company, user,
        /// industry types, remembered paths, localization, input items) cannot be read back here.
        /// </summary>
        [Fact]
        public void EverySavedSection_IsReadBackUnderTheNamesItsLoaderReads()
        {
            var recent = new[] { Path.Combine(_program.Folder, "a.lrl"), Path.Combine(_program.Folder, "b#1.lrl") };
            Directory.CreateDirectory(_program.Folder);
            foreach (var file in recent) File.WriteAllText(file, "");
            _program.Optimizer.WastagePlacementType = 2;
            _program.Optimizer.DrawingScreenPieceSymbolOption = DrawingPieceSymbolOption.PanelName;
            _program.Optimizer.OptimizationLevel = OptimizationLevels.Best;
            _program.Optimizer.DefaultHoleDiameter = "8";
            _program.OptimizationRender.DrawingScreenLineColourGrooving = "Red";
            _program.JobDefaults.Prefix = "Q-";
            _program.JobDefaults.Counter = 41;
            _program.JobClient.StartupClientName = "Acme";
            _program.Display.LibraryWidth = 250.5;
            _program.Misc.LoadRecentFilesFromArray(recent);
            _program.BatchPrint.BatchPrintJobLayout = 3;
            _program.BatchPrint.BatchPrintJobLayoutNoOccuranceGrouping = 1;
            _program.BatchPrint.BatchPrintPieceLabelsPerSheetVisualEdgingA421 = 2;
            _program.Summary.ShowProfit = false;
            _program.CompanyLogo.ScaleCompanyLogoToFitPageWidth = true;
            _program.TermsAndConditions.EnableQuoteTermsAndConditions = true;
            _program.TermsAndConditions.QuoteTermsAndConditions = "Pay in 30 days";
            _program.ExportDiagram.LastArdisSaveFileName = "Job.ardis";
            _program.Csv.Path = "parts.csv";
            _program.Csv.ExportDelimeterChar = ";";
            _program.Label.LabelHeight = 70;
            _program.Label.LabelWidth = 105;
            _program.Label.LabelPaddingLeft = 3;
            _program.Label.LabelPaddingRight = 4;
            _program.Label.LabelPaddingTop = 5;
            _program.Label.LabelPaddingBottom = 6;

            _program.Writer.Save();

            var saved = XDocument.Load(_program.SettingsFile).Descendants("ApplicationSettings").Single();
            var read = new ProgramSettings(_program.Folder);
            var parser = new ContainerElementParser();
            new ElementSettingsOptimizerRepositoryLoader(read.Optimizer, parser).Load(saved);
            new ElementSettingsOptimizationRenderRepositoryLoader(read.OptimizationRender, parser).Load(saved);
            new ElementSettingsJobCodeRepositoryLoader(read.JobDefaults, parser).Load(saved);
            new ElementSettingsJobClientRepositoryLoader(read.JobClient, parser).Load(saved);
            new ElementSettingsDisplayRepositoryLoader(read.Display, parser).Load(saved);
            new ElementSettingsMiscRepositoryLoader(read.Misc, read.Environment.Object, parser, read.Version.Object).Load(saved);
            new ElementSettingsBatchPrintRepositoryLoader(read.BatchPrint, parser).Load(saved);
            new ElementSettingsSummaryRepositoryLoader(read.Summary, parser).Load(saved);
            new ElementSettingsCompanyLogoRepositoryLoader(read.CompanyLogo, parser).Load(saved);
            new ElementSettingsTermsAndConditionsRepositoryLoader(read.TermsAndConditions, parser).Load(saved);
            new ElementSettingsLabelRepositoryLoader(read.Label, parser).Load(saved);
            new ElementSettingsExportDiagramRepositoryLoader(read.ExportDiagram, read.Environment.Object, parser).Load(saved);
            var csv = new ElementSettingsCsvRepositoryLoader(read.Csv, read.Environment.Object, parser);
            AssertStoppedAtHiddenText(Record.Exception(() => csv.Load(saved)));

            Assert.Equal(2, read.Optimizer.WastagePlacementType);
            Assert.Equal(DrawingPieceSymbolOption.PanelName, read.Optimizer.DrawingScreenPieceSymbolOption);
            Assert.Equal(OptimizationLevels.Best, read.Optimizer.OptimizationLevel);
            Assert.Equal("8", read.Optimizer.DefaultHoleDiameter);
            Assert.Equal("Red", read.OptimizationRender.DrawingScreenLineColourGrooving);
            Assert.Equal("Q-", read.JobDefaults.Prefix);
            Assert.Equal(41, read.JobDefaults.Counter);
            Assert.Equal("Acme", read.JobClient.StartupClientName);
            Assert.Equal(250.5, read.Display.LibraryWidth);
            Assert.Equal(recent, read.Misc.RecentFiles);
            Assert.Equal(DateTime.Today, read.Misc.LastRunDate);
            Assert.Equal(System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(), read.Misc.VersionOfLorlaLiaWhenSettingsWereSetLast);
            Assert.Equal(new[] { 3, 1, 2 }, new[] { read.BatchPrint.BatchPrintJobLayout, read.BatchPrint.BatchPrintJobLayoutNoOccuranceGrouping, read.BatchPrint.BatchPrintPieceLabelsPerSheetVisualEdgingA421 });
            Assert.False(read.Summary.ShowProfit);
            Assert.True(read.CompanyLogo.ScaleCompanyLogoToFitPageWidth);
            Assert.True(read.TermsAndConditions.EnableQuoteTermsAndConditions);
            Assert.Equal("Pay in 30 days", read.TermsAndConditions.QuoteTermsAndConditions);
            Assert.Equal("Job.ardis", read.ExportDiagram.LastArdisSaveFileName);
            Assert.Equal("parts.csv", read.Csv.Path);
            Assert.Equal(";", read.Csv.ExportDelimeterChar);
            Assert.Equal(new[] { 70, 105, 3, 4, 5, 6 }, new[] { read.Label.LabelHeight, read.Label.LabelWidth, read.Label.LabelPaddingLeft,
                read.Label.LabelPaddingRight, read.Label.LabelPaddingTop, read.Label.LabelPaddingBottom });
        }

        /// <summary>
        /// A text the settings file cannot hold (a vertical tab pasted into an address) fails the
        /// save: the error reaches the caller and the settings saved before stay in the file.
        /// </summary>
        [Fact]
        public void FailedSave_ReachesTheCaller_AndKeepsTheSavedSettings()
        {
            _program.Delivery.StartupDeliveryCountry = "Portugal";
            _program.Writer.Save();
            var saved = File.ReadAllText(_program.SettingsFile);

            _program.Delivery.StartupDeliveryCountry = "Porto\vPortugal";

            Assert.IsType<ArgumentException>(Record.Exception(() => _program.Writer.Save()));
            Assert.Equal(saved, File.ReadAllText(_program.SettingsFile));
        }

        /// <summary>
        /// A missing settings file cannot be opened, so the load fails before anything is read and
        /// the tracker is not started; a missing settings-location file is normal and changes
        /// nothing.
        /// </summary>
        [Fact]
        public void MissingFiles_SettingsFileFailsTheLoad_LocationFileIsSkipped()
        {
            Assert.IsAssignableFrom<IOException>(Record.Exception(() => _program.Reader.Load()));
            Assert.Empty(_program.Tracker.Calls);

            _program.LocationReader.Load();

            Assert.False(_program.Location.UseCustomSettingsLocation);
            Assert.Null(_program.Location.CustomSettingsFileLocation);
            Assert.Empty(_program.Dialog.Calls);
        }

        /// <summary>
        /// A settings file that is not XML, or that holds no ApplicationSettings element, loads no
        /// section; the reader hands the error to the exception handler with a message from the
        /// hidden language table, where the load stops.
        /// </summary>
        [Theory]
        [InlineData("<LorlaliaConfiguration><ApplicationSettings><MinPieceLength>5")]
        [InlineData("<LorlaliaConfiguration><Other><MinPieceLength>5</MinPieceLength></Other></LorlaliaConfiguration>")]
        public void MalformedSettingsFile_LoadsNothing_AndStopsAtTheHiddenErrorMessage(string content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_program.SettingsFile));
            File.WriteAllText(_program.SettingsFile, content);

            Assert.Equal(content.EndsWith(">"), new XmlFileExaminer().IsValidXml(_program.SettingsFile));
            AssertStoppedAtHiddenText(Record.Exception(() => _program.Reader.Load()));
            Assert.Equal(0, _program.InputItemPanel.MinPieceLength);
            Assert.Equal(0, _program.InputItemPanel.PieceRotationType);
            Assert.Empty(_program.Tracker.Calls);
        }

        /// <summary>
        /// The settings-file location chosen in the general settings is saved beside the program and
        /// read back at the next start; a chosen file that has gone missing is reported with a
        /// hidden text, after the location itself was read.
        /// </summary>
        [Fact]
        public void SettingsLocation_IsSavedAndReadBack_AndAMissingCustomFileIsReported()
        {
            var custom = Path.Combine(_program.Folder, "Custom.xml");
            Directory.CreateDirectory(_program.Folder);
            File.WriteAllText(custom, "<LorlaliaConfiguration />");
            _program.Location.UseCustomSettingsLocation = true;
            _program.Location.CustomSettingsFileLocation = custom;
            _program.LocationWriter.Save();

            var read = new ProgramSettings(_program.Folder);
            read.LocationReader.Load();

            Assert.True(read.Location.UseCustomSettingsLocation && read.Location.UseCustomSettingsLocationApplicationStart);
            Assert.Equal(custom, read.Location.CustomSettingsFileLocation);
            Assert.Equal(custom, read.Location.CustomSettingsLocationApplicationStart);
            Assert.Empty(read.Dialog.Calls);

            File.Delete(custom);
            AssertStoppedAtHiddenText(Record.Exception(() => read.LocationReader.Load()));
        }

        /// <summary>
        /// Settings kept by older versions in the registry (Mono keeps an emulated registry in the
        /// user's profile) are imported: values stored there are converted to the settings' types,
        /// absent ones take their defaults, and the upgrader records the version that stored them.
        /// </summary>
        [Fact]
        public void LegacyRegistrySettings_AreImported()
        {
            const string keyName = @"Software\LorlaLia Settings.Tests";
            using (var key = Registry.CurrentUser.CreateSubKey(keyName))
            {
                try
                {
                    key.SetValue("BladeWidth", "3.5");
                    key.SetValue("GroupByEdging", "True");
                    key.SetValue("DrawingPrintPieceSymbolOption", 1);
                    key.SetValue("OptimizationLevel", "Low");
                    key.SetValue("DefaultHoleDiameter", "8");
                    key.SetValue("VersionOfLorlaLiaWhenSettingsWereSetLast", "5.1.0.0");
                    _program.Environment.On("ApplicationRegistryPath", key);

                    new SettingsOptimizerRegistryLoadRepository(_program.Environment.Object, new Fake<ILorlaLiaAnalytics>().Object)
                        .LoadFromRegistry(_program.Optimizer);
                    new SettingsUpgrader(_program.Misc, _program.Environment.Object).EnsureLatestVersion();

                    Assert.Equal(3.5, _program.Optimizer.BladeWidth);
                    Assert.True(_program.Optimizer.GroupByEdging);
                    Assert.Equal(DrawingPieceSymbolOption.Alphabetical, _program.Optimizer.DrawingPrintPieceSymbolOption);
                    Assert.Equal(OptimizationLevels.Low, _program.Optimizer.OptimizationLevel);
                    Assert.Equal("8", _program.Optimizer.DefaultHoleDiameter);
                    Assert.Equal("0.5", _program.Optimizer.DefaultGroovingOffset);
                    Assert.Equal(2, _program.Optimizer.OptimizationNoStages);
                    Assert.Equal("5.1.0.0", _program.Misc.VersionOfLorlaLiaWhenSettingsWereSetLast);
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree(keyName);
                }
            }
        }

        /// <summary>
        /// The legacy CSV settings read the header flag from its own registry value, beside the
        /// quote character.
        /// </summary>
        [Fact]
        public void LegacyRegistryCsvSettings_AreImported()
        {
            const string keyName = @"Software\LorlaLia Settings.Tests Csv";
            using (var key = Registry.CurrentUser.CreateSubKey(keyName))
            {
                try
                {
                    key.SetValue("QuoteChar", "'");
                    key.SetValue("IncludeHeader", "True");
                    _program.Environment.On("ApplicationRegistryPath", key);

                    new SettingsCsvLoadRegistryRepository(_program.Environment.Object, new Fake<ILorlaLiaAnalytics>().Object)
                        .LoadFromRegistry(_program.Csv);

                    Assert.Equal("'", _program.Csv.QuoteChar);
                    Assert.True(_program.Csv.IncludeHeader);
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree(keyName);
                }
            }
        }

        /// <summary>
        /// A stored value that does not convert falls back to the section's default, as a missing
        /// one does.
        /// </summary>
        [Fact]
        public void UnreadableStoredValues_FallBackToTheDefaults()
        {
            var settings = XElement.Parse("<ApplicationSettings><BladeWidth>wide</BladeWidth><OptimizationNoStages>two</OptimizationNoStages>" +
                                          "<OptimizationLevel>fastest</OptimizationLevel><GroupBySize>maybe</GroupBySize></ApplicationSettings>");
            _program.Optimizer.BladeWidth = 3;

            new ElementSettingsOptimizerRepositoryLoader(_program.Optimizer, new ContainerElementParser()).Load(settings);

            Assert.Equal(0.0, _program.Optimizer.BladeWidth);
            Assert.Equal(2, _program.Optimizer.OptimizationNoStages);
            Assert.Equal(SettingsOptimizer.DefaultOptimizationLevels, _program.Optimizer.OptimizationLevel);
            Assert.True(_program.Optimizer.GroupBySize);
        }

        /// <summary>
        /// The CSV import offers one column per column type, numbered in the order of the types, so
        /// every saved mapping finds its column; turning a mapping into a row position compares it
        /// with the hidden "None" text, where the import stops.
        /// </summary>
        [Fact]
        public void DefaultImportColumns_AreNumberedInColumnTypeOrder_AndTheLookupStopsAtTheHiddenNoneText()
        {
            var columns = new ImportColumns();
            columns.SetDefaultColumnIndexes();

            foreach (ImportColumnType type in Enum.GetValues(typeof(ImportColumnType)))
                Assert.Equal(((int)type + 1).ToString(), columns.Single(c => c.ImportColumnType == type).CsvColumnIndex);
            Assert.Equal(Enum.GetValues(typeof(ImportColumnType)).Length, columns.Count);
            AssertStoppedAtHiddenText(Record.Exception(() => columns.GetIndexForColumnType(ImportColumnType.Width)));
        }
    }
}
