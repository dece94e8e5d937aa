using System;
using System.Linq;
using System.Xml.Linq;
using Infrastructure.Tests;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages;
using LorlaLia.Measurements;
using LorlaLia.Presentation.Settings;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings;
using LorlaLia.Settings.Xml;
using LorlaLia.Themes;
using Settings.Tests;
using Xunit;

namespace PresentationSettings.Tests
{
    /// <summary>
    /// The settings dialogs' view models over the program's own settings objects in a temp folder,
    /// saved by the program's settings writer. The dialogs, the browser, the environment and the
    /// change notifications (the program's are in the application part) are fakes.
    /// </summary>
    public class PresentationSettingsTests : IDisposable
    {
        private readonly ProgramSettings _settings = new ProgramSettings();
        private readonly Fake<IOptimizationSettingsChangedNotification> _changed = new Fake<IOptimizationSettingsChangedNotification>();
        private readonly Fake<IPromptDialog> _prompt = new Fake<IPromptDialog>();

        public void Dispose()
        {
            _settings.Dispose();
        }

        private static void AssertStoppedAtHiddenText(Exception exception)
        {
            var stop = Assert.IsType<TypeInitializationException>(exception);
            Assert.Equal("Embedded.EncodedStringTable", stop.TypeName);
        }

        private OptimizationSettingsLineSelectorViewModel LineDialog()
        {
            return new OptimizationSettingsLineSelectorViewModel(_settings.Misc, _prompt.Object, _changed.Object, _settings.OptimizationRender);
        }

        private OptimizationSettingsFontSelectorViewModel FontDialog()
        {
            return new OptimizationSettingsFontSelectorViewModel(_changed.Object, _settings.OptimizationRender, _prompt.Object);
        }

        private OptimizationSettingsTextSelectorViewModel TextDialog()
        {
            return new OptimizationSettingsTextSelectorViewModel(_settings.Localization, _changed.Object, _settings.OptimizationRender, _prompt.Object);
        }

        /// <summary>
        /// The measurement, language and theme dialogs read their unit list, their button caption or
        /// their language list from the hidden language table while they are built, so those steps
        /// stop there and write nothing. The render option dialogs (lines, fonts, text) write what the
        /// user changed into the settings, and the settings file the writer saves holds it.
        /// </summary>
        [Fact]
        public void ChangedPresentationSettings_AreSavedInTheSettingsFile()
        {
            var browser = new Fake<IWebBrowserService>().Object;
            var environment = _settings.Environment.Object;
            var themes = new Fake<IApplicationThemeFactory>().On("InitializeThemes", new ITheme[0]);
            AssertStoppedAtHiddenText(Record.Exception(() => new MeasurementSelectorViewModel(new ApplicationMeasurementFactory(),
                new Fake<IMeasurementSettingsChangedNotification>().Object, _settings.Localization, _settings.Misc, browser, environment)));
            AssertStoppedAtHiddenText(Record.Exception(() => new LanguageSelectorViewModel(new LanguageFactory(),
                new Fake<ILanguageSettingsChangedNotification>().Object, _settings.Localization, _settings.Misc, browser, environment)));
            AssertStoppedAtHiddenText(Record.Exception(() => new ThemeSelectorViewModel(themes.Object, _settings.Localization,
                new Fake<IThemeSelector>().Object, _settings.Misc, browser, environment)));

            var line = LineDialog();
            line.DrawingScreenLineThicknessCut = 9;
            line.DrawingScreenLineColourGrooving = "#FF123456";
            line.DrawingPrintDisplayHoles = !line.DrawingPrintDisplayHoles;
            line.SelectCommand.Execute(null);
            var font = FontDialog();
            font.DrawingPrintFontSizeLabelPiece = 21;
            font.SelectCommand.Execute(null);
            var text = TextDialog();
            text.DimensionsDisplayLengthFirst = !text.DimensionsDisplayLengthFirst;
            text.DrawingScreenHideDimensionsThatCanNotFit = !text.DrawingScreenHideDimensionsThatCanNotFit;
            text.SelectCommand.Execute(null);
            Assert.True(line.DialogResult && font.DialogResult && text.DialogResult);
            Assert.Equal(3, _changed.CallsTo("Notify").Count());

            _settings.Writer.Save();

            var saved = XDocument.Load(_settings.SettingsFile).Descendants("ApplicationSettings").Single();
            var read = new ProgramSettings(_settings.Folder);
            new ElementSettingsOptimizationRenderRepositoryLoader(read.OptimizationRender, new ContainerElementParser()).Load(saved);
            Assert.Equal(9, read.OptimizationRender.DrawingScreenLineThicknessCut);
            Assert.Equal("#FF123456", read.OptimizationRender.DrawingScreenLineColourGrooving);
            Assert.Equal(line.DrawingPrintDisplayHoles, read.OptimizationRender.DrawingPrintDisplayHoles);
            Assert.Equal(21, read.OptimizationRender.DrawingPrintFontSizeLabelPiece);
            Assert.Equal(text.DrawingScreenHideDimensionsThatCanNotFit, read.OptimizationRender.DrawingScreenHideDimensionsThatCanNotFit);
            Assert.Equal(text.DimensionsDisplayLengthFirst, (bool)saved.Descendants("DimensionsDisplayLengthFirst").Single());
        }

        /// <summary>
        /// Confirming a render option dialog that shows the stored values writes nothing and sends no
        /// change notice, yet closes as OK; cancelling after edits leaves the stored values and closes
        /// as not OK.
        /// </summary>
        [Fact]
        public void RenderOptionDialogs_ConfirmWithoutChangesWritesNothing_AndCancelDiscardsEdits()
        {
            var stored = _settings.OptimizationRender;
            var line = LineDialog();
            var font = FontDialog();
            var text = TextDialog();
            line.SelectCommand.Execute(null);
            font.SelectCommand.Execute(null);
            text.SelectCommand.Execute(null);
            Assert.True(line.DialogResult && font.DialogResult && text.DialogResult);
            Assert.Empty(_changed.Calls);

            var thickness = stored.DrawingScreenLineThicknessCut;
            var fontSize = stored.DrawingScreenFontSizeLabelPiece;
            var hide = stored.DrawingPrintHideDimensionsThatCanNotFit;
            line = LineDialog();
            font = FontDialog();
            text = TextDialog();
            line.DrawingScreenLineThicknessCut = thickness + 1;
            font.DrawingScreenFontSizeLabelPiece = fontSize + 1;
            text.DrawingPrintHideDimensionsThatCanNotFit = !hide;
            line.CancelCommand.Execute(null);
            font.CancelCommand.Execute(null);
            text.CancelCommand.Execute(null);

            Assert.False(line.DialogResult || font.DialogResult || text.DialogResult);
            Assert.True(line.CloseWindow && font.CloseWindow && text.CloseWindow);
            Assert.Equal(thickness, stored.DrawingScreenLineThicknessCut);
            Assert.Equal(fontSize, stored.DrawingScreenFontSizeLabelPiece);
            Assert.Equal(hide, stored.DrawingPrintHideDimensionsThatCanNotFit);
            Assert.Empty(_changed.Calls);
        }

        /// <summary>
        /// A label flag changed alone in the line dialog is stored on confirm, with a change notice.
        /// </summary>
        [Fact]
        public void LineDialog_StoresAPrintLabelFlagChangedAlone()
        {
            var stored = _settings.OptimizationRender;
            var line = LineDialog();
            line.DrawingPrintDisplayLabelPiece = !stored.DrawingPrintDisplayLabelPiece;
            line.SelectCommand.Execute(null);

            Assert.Equal(line.DrawingPrintDisplayLabelPiece, stored.DrawingPrintDisplayLabelPiece);
            Assert.Single(_changed.CallsTo("Notify"));
        }

        /// <summary>
        /// The font dialog shows one size and one colour for a sheet's or a piece's dimensions; on
        /// confirm each is stored for both the top and the side dimension.
        /// </summary>
        [Fact]
        public void FontDialog_StoresEachDimensionFontForTopAndSide()
        {
            var font = FontDialog();
            font.DrawingScreenFontSizeLabelSheetDimension = 33;
            font.DrawingPrintFontColourLabelPieceDimension = "#FF00FF00";
            font.SelectCommand.Execute(null);

            var stored = _settings.OptimizationRender;
            Assert.Equal(33, stored.DrawingScreenFontSizeLabelSheetDimensionTop);
            Assert.Equal(33, stored.DrawingScreenFontSizeLabelSheetDimensionSide);
            Assert.Equal("#FF00FF00", stored.DrawingPrintFontColourLabelPieceDimensionTop);
            Assert.Equal("#FF00FF00", stored.DrawingPrintFontColourLabelPieceDimensionSide);
        }
    }
}
