/*
 * Fills a render-settings object from the application's registry key so the cutting-layout drawing
 * can be styled separately for screen and for print. LoadFromRegistry reads one named value per
 * property. Each value falls back to a built-in default when the name is absent. Numeric and
 * on/off values go through LorlaLiaConversion, and colour values are turned into text. Any failure
 * while reading is sent to analytics and then raised again as a SettingsLoadException. No state is
 * kept between calls apart from the two injected services.
 */
namespace LorlaLia.Settings
{
    using System;
    using System.Reflection;
    using Infrastructure.Interfaces;
    using Infrastructure.OptimizationRenderSettings.Interfaces;
    using Interfaces;
    using Microsoft.Win32;
    using Services;

    /// <summary>
    /// Loads settings but never writes them. The same instance can be used for any number of target
    /// objects, because every call reads the registry afresh.
    /// </summary>
    public class SettingsOptimizationRenderSettingsWrapperLoadRepository : ISettingsOptimizationRenderSettingsWrapperLoadRepository
    {
        /// <summary>
        /// Supplies the registry key that is read on each call to LoadFromRegistry.
        /// </summary>
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        /// <summary>
        /// Used only in the catch block, to record a failed load before it is raised again.
        /// </summary>
        private ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsOptimizationRenderSettingsWrapperLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        /// <summary>
        /// The object passed in is changed in place, one property at a time, in the order written
        /// below. If a read fails partway through, the properties already assigned keep their new
        /// values and the rest keep whatever they held before.
        /// </summary>
        public void LoadFromRegistry(ISettingsOptimizationRender settingsOptimizationRender)
        {
            // This check sits outside the try block. A null argument therefore surfaces as
            // ArgumentNullException and is neither tracked nor wrapped.
            if (settingsOptimizationRender == null)
                throw new ArgumentNullException("settingsOptimizationRender");

            // Everything from getting the key to the last assignment is inside this block. Any
            // exception, including one from a missing key object, ends up as a
            // SettingsLoadException.
            try
            {
                // RegistryKey.GetValue(name, default) returns the default only when the name does
                // not exist under this key. A value that exists is returned as stored, whatever
                // its registry type.
                var reg = this._lorlaLiaEnvironment.ApplicationRegistryPath;
                // GetValue returns object, and a value may be stored as a number or as text.
                // Passing it through ToInt32 gives one integer type either way. For example, if
                // DrawingPrintLineThicknessPiece below is absent, the boxed default 3 is what gets
                // converted.
                settingsOptimizationRender.DrawingScreenLineThicknessCut = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenLineThicknessCut", 6));
                settingsOptimizationRender.DrawingPrintLineThicknessCut = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintLineThicknessCut", 1));
                settingsOptimizationRender.DrawingScreenLineThicknessSheet = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenLineThicknessSheet", 6));
                settingsOptimizationRender.DrawingScreenLineThicknessPiece = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenLineThicknessPiece", 6));
                settingsOptimizationRender.DrawingScreenLineThicknessEdging = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenLineThicknessEdging", 6));

                // Screen font sizes all default to 60, while the print font sizes further down
                // default to 26.
                settingsOptimizationRender.DrawingScreenFontSizeLabelPiece = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenFontSizeLabelPiece", 60));
                settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionTop = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenFontSizeLabelSheetDimensionTop", 60));
                settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionSide = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenFontSizeLabelSheetDimensionSide", 60));
                settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionTop = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenFontSizeLabelPieceDimensionTop", 60));
                settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionSide = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingScreenFontSizeLabelPieceDimensionSide", 60));

                // Colour values are kept as text, using the stored string or a colour name. A
                // value stored as a number would become its decimal text through ToString.
                settingsOptimizationRender.DrawingScreenLineColourSheet = reg.GetValue("DrawingScreenLineColourSheet", "Black").ToString();
                settingsOptimizationRender.DrawingScreenLineColourPiece = reg.GetValue("DrawingScreenLineColourPiece", "Black").ToString();

                settingsOptimizationRender.DrawingScreenFillColourSheet = reg.GetValue("DrawingScreenFillColourSheet", "White").ToString();
                settingsOptimizationRender.DrawingScreenFillColourPiece = reg.GetValue("DrawingScreenFillColourPiece", "White").ToString();

                settingsOptimizationRender.DrawingScreenFontColourLabelPiece = reg.GetValue("DrawingScreenFontColourLabelPiece", "Black").ToString();
                settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionTop = reg.GetValue("DrawingScreenFontColourLabelSheetDimensionTop", "Black").ToString();
                settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionSide = reg.GetValue("DrawingScreenFontColourLabelSheetDimensionSide", "Black").ToString();
                settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionTop = reg.GetValue("DrawingScreenFontColourLabelPieceDimensionTop", "Black").ToString();
                settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionSide = reg.GetValue("DrawingScreenFontColourLabelPieceDimensionSide", "Black").ToString();

                // Print line thickness defaults differ from screen: sheet and edging 1 and piece
                // 3, against 6 for every screen line.
                settingsOptimizationRender.DrawingPrintLineThicknessSheet = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintLineThicknessSheet", 1));
                settingsOptimizationRender.DrawingPrintLineThicknessPiece = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintLineThicknessPiece", 3));
                settingsOptimizationRender.DrawingPrintLineThicknessEdging = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintLineThicknessEdging", 1));

                settingsOptimizationRender.DrawingPrintFontSizeLabelPiece = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintFontSizeLabelPiece", 26));
                settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionTop = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintFontSizeLabelSheetDimensionTop", 26));
                settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionSide = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintFontSizeLabelSheetDimensionSide", 26));
                settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionTop = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintFontSizeLabelPieceDimensionTop", 26));
                settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionSide = LorlaLiaConversion.ToInt32(reg.GetValue("DrawingPrintFontSizeLabelPieceDimensionSide", 26));

                // Every on/off flag in this method defaults to true. On a machine with no saved
                // values, all labels, cut lines, groove lines and holes are shown, and dimensions
                // that cannot fit are hidden.
                settingsOptimizationRender.DrawingScreenHideDimensionsThatCanNotFit = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenHideDimensionsThatCanNotFit", true));
                settingsOptimizationRender.DrawingScreenPanelLabelShouldFollowLongestSide = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenPanelLabelShouldFollowLongestSide", true));

                settingsOptimizationRender.DrawingPrintHideDimensionsThatCanNotFit = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintHideDimensionsThatCanNotFit", true));
                settingsOptimizationRender.DrawingPrintPanelLabelShouldFollowLongestSide = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintPanelLabelShouldFollowLongestSide", true));
                
                settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionSide = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintDisplayLabelSheetDimensionSide", true));
                settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionSide = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintDisplayLabelPieceDimensionSide", true));
                settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionTop = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintDisplayLabelPieceDimensionTop", true));
                settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionTop = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintDisplayLabelSheetDimensionTop", true));
                settingsOptimizationRender.DrawingPrintDisplayLabelPiece = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintDisplayLabelPiece", true));

                settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionSide = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenDisplayLabelSheetDimensionSide", true));
                settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionSide = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenDisplayLabelPieceDimensionSide", true));
                settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionTop = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenDisplayLabelPieceDimensionTop", true));
                settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionTop = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenDisplayLabelSheetDimensionTop", true));
                settingsOptimizationRender.DrawingScreenDisplayLabelPiece = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenDisplayLabelPiece", true));

                settingsOptimizationRender.DrawingScreenDisplayCutLines = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenDisplayCutLines", true));
                settingsOptimizationRender.DrawingPrintDisplayCutLines = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintDisplayCutLines", true));
                
                settingsOptimizationRender.DrawingScreenDisplayGrooveLines = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenDisplayGrooveLines", true));
                settingsOptimizationRender.DrawingPrintDisplayGrooveLines = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintDisplayGrooveLines", true));

                settingsOptimizationRender.DrawingScreenDisplayHoles = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingScreenDisplayHoles", true));
                settingsOptimizationRender.DrawingPrintDisplayHoles = LorlaLiaConversion.ToBoolean(reg.GetValue("DrawingPrintDisplayHoles", true));

                settingsOptimizationRender.DrawingScreenLineColourEdging = reg.GetValue("DrawingScreenLineColourEdging", "Black").ToString();
                // Screen grooving and hole lines default to White, while the matching print
                // colours below default to Black.
                settingsOptimizationRender.DrawingScreenLineColourGrooving = reg.GetValue("DrawingScreenLineColourGrooving", "White").ToString();
                settingsOptimizationRender.DrawingScreenLineColourHoles = reg.GetValue("DrawingScreenLineColourHoles", "White").ToString();

                settingsOptimizationRender.DrawingPrintLineColourEdging = reg.GetValue("DrawingPrintLineColourEdging", "Black").ToString();
                settingsOptimizationRender.DrawingPrintLineColourGrooving = reg.GetValue("DrawingPrintLineColourGrooving", "Black").ToString();
                settingsOptimizationRender.DrawingPrintLineColourHoles = reg.GetValue("DrawingPrintLineColourHoles", "Black").ToString();

                // Cut lines are the only screen lines that default to Red; printed cut lines
                // default to Black.
                settingsOptimizationRender.DrawingScreenLineColourCut = reg.GetValue("DrawingScreenLineColourCut", "Red").ToString();
                settingsOptimizationRender.DrawingPrintLineColourCut = reg.GetValue("DrawingPrintLineColourCut", "Black").ToString();

                settingsOptimizationRender.DrawingPrintLineColourSheet = reg.GetValue("DrawingPrintLineColourSheet", "Black").ToString();
                settingsOptimizationRender.DrawingPrintLineColourPiece = reg.GetValue("DrawingPrintLineColourPiece", "Black").ToString();
                // Print fills default to Transparent, while screen fills default to White. A fresh
                // printout therefore shows only outlines and labels.
                settingsOptimizationRender.DrawingPrintFillColourSheet = reg.GetValue("DrawingPrintFillColourSheet", "Transparent").ToString();
                settingsOptimizationRender.DrawingPrintFillColourPiece = reg.GetValue("DrawingPrintFillColourPiece", "Transparent").ToString();

                settingsOptimizationRender.DrawingPrintFontColourLabelPiece = reg.GetValue("DrawingPrintFontColourLabelPiece", "Black").ToString();
                settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionTop = reg.GetValue("DrawingPrintFontColourLabelSheetDimensionTop", "Black").ToString();
                settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionSide = reg.GetValue("DrawingPrintFontColourLabelSheetDimensionSide", "Black").ToString();
                settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionTop = reg.GetValue("DrawingPrintFontColourLabelPieceDimensionTop", "Black").ToString();
                settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionSide = reg.GetValue("DrawingPrintFontColourLabelPieceDimensionSide", "Black").ToString();

            }
            catch (Exception ex)
            {
                // The source label joins the runtime type name with the method name, for example
                // "SettingsOptimizationRenderSettingsWrapperLoadRepository.LoadFromRegistry". A
                // derived class would report its own type name here.
                _lorlaLiaAnalytics.TrackException(ex, this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // The new exception keeps only the original message, appended to fixed text. The
                // original exception object goes only to TrackException above.
                throw new SettingsLoadException("Error loading the OptimizationRenderSettings from Registry - include message:  " + ex.Message);
            }
        }
    }
}
