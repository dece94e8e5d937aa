/*
 * Fills an injected render-settings object for the cutting-layout drawing from one XML container:
 * line thicknesses, font sizes, colours and show/hide switches, each kept separately for screen
 * and print. Load looks up each value by element name through IContainerElementParser.GetValue,
 * passing a fallback whose literal type (int, string or bool) selects the overload and so the type
 * of the result. Ten label-display flags are not read from the XML at all and are set to true on
 * every call. The object being filled is handed in at construction, so Load writes straight into
 * the instance the caller supplied, and each call overwrites every property it touches.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    /// <summary>
    /// Holds no state of its own besides the two collaborators; everything Load produces lands in
    /// settingsOptimizationRender, so callers read the results from that object, not from this
    /// class.
    /// </summary>
    public class ElementSettingsOptimizationRenderRepositoryLoader : IElementSettingsOptimizationRenderRepositoryLoader
    {
        /// <summary>
        /// Target of every assignment in Load; this class only writes to it and never reads a value
        /// back.
        /// </summary>
        private readonly ISettingsOptimizationRender settingsOptimizationRender;
        /// <summary>
        /// Does all the XML lookups; Load calls it once per setting with the container, an element
        /// name and a fallback value.
        /// </summary>
        private readonly IContainerElementParser containerElementParser;

        /// <summary>
        /// Neither argument is null-checked here, so a null dependency only shows up as a
        /// NullReferenceException once Load runs.
        /// </summary>
        public ElementSettingsOptimizationRenderRepositoryLoader(ISettingsOptimizationRender settingsOptimizationRender,
            IContainerElementParser containerElementParser)
        {
            this.settingsOptimizationRender = settingsOptimizationRender;
            this.containerElementParser = containerElementParser;
        }
        
        /// <summary>
        /// Reads settings in the order written; if a GetValue call throws partway, the properties
        /// assigned before the failure keep their new values and the later ones keep whatever they
        /// held before.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            // Checked before any assignment, so a null container leaves the settings object
            // untouched.
            if (xmlItem == null)
                throw new ArgumentNullException("xmlItem");

            settingsOptimizationRender.DrawingScreenLineThicknessCut = containerElementParser.GetValue(xmlItem, "DrawingScreenLineThicknessCut", 6);
            settingsOptimizationRender.DrawingPrintLineThicknessCut = containerElementParser.GetValue(xmlItem, "DrawingPrintLineThicknessCut", 1);
            settingsOptimizationRender.DrawingScreenLineThicknessSheet = containerElementParser.GetValue(xmlItem,   "DrawingScreenLineThicknessSheet", 6);
            settingsOptimizationRender.DrawingScreenLineThicknessPiece = containerElementParser.GetValue(xmlItem, "DrawingScreenLineThicknessPiece", 6);
            settingsOptimizationRender.DrawingPrintLineThicknessPiece = containerElementParser.GetValue(xmlItem, "DrawingPrintLineThicknessPiece", 3);
            settingsOptimizationRender.DrawingPrintLineThicknessEdging = containerElementParser.GetValue(xmlItem, "DrawingPrintLineThicknessEdging", 1);
            settingsOptimizationRender.DrawingPrintLineThicknessSheet = containerElementParser.GetValue(xmlItem, "DrawingPrintLineThicknessSheet", 1);

            // Print font sizes all pass 26 as their fallback, while the matching screen sizes
            // further down pass 60.
            settingsOptimizationRender.DrawingPrintFontSizeLabelPiece = containerElementParser.GetValue(xmlItem, "DrawingPrintFontSizeLabelPiece", 26);
            settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionTop = containerElementParser.GetValue(xmlItem, "DrawingPrintFontSizeLabelSheetDimensionTop", 26);
            settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionSide = containerElementParser.GetValue(xmlItem, "DrawingPrintFontSizeLabelSheetDimensionSide", 26);
            settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionTop = containerElementParser.GetValue(xmlItem, "DrawingPrintFontSizeLabelPieceDimensionTop", 26);
            settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionSide = containerElementParser.GetValue(xmlItem, "DrawingPrintFontSizeLabelPieceDimensionSide", 26);

            // Screen edging thickness is read here, apart from the other screen line thicknesses,
            // but with the same fallback of 6.
            settingsOptimizationRender.DrawingScreenLineThicknessEdging = containerElementParser.GetValue(xmlItem, "DrawingScreenLineThicknessEdging", 6);
            settingsOptimizationRender.DrawingScreenFontSizeLabelPiece = containerElementParser.GetValue(xmlItem, "DrawingScreenFontSizeLabelPiece", 60);
            settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionTop = containerElementParser.GetValue(xmlItem, "DrawingScreenFontSizeLabelSheetDimensionTop", 60);
            settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionSide = containerElementParser.GetValue(xmlItem, "DrawingScreenFontSizeLabelSheetDimensionSide", 60);
            settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionTop = containerElementParser.GetValue(xmlItem, "DrawingScreenFontSizeLabelPieceDimensionTop", 60);
            settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionSide = containerElementParser.GetValue(xmlItem, "DrawingScreenFontSizeLabelPieceDimensionSide", 60);

            // Colours go through the string overload with names such as "Black" or "White" as
            // fallbacks; this method keeps the text as given and does no check that it names a
            // real colour.
            settingsOptimizationRender.DrawingScreenLineColourPiece = containerElementParser.GetValue(xmlItem, "DrawingScreenLineColourPiece", "Black");
            settingsOptimizationRender.DrawingScreenLineColourSheet = containerElementParser.GetValue(xmlItem, "DrawingScreenLineColourSheet", "Black");
            settingsOptimizationRender.DrawingScreenFillColourSheet = containerElementParser.GetValue(xmlItem, "DrawingScreenFillColourSheet", "White");
            settingsOptimizationRender.DrawingScreenFillColourPiece = containerElementParser.GetValue(xmlItem, "DrawingScreenFillColourPiece", "White");
            settingsOptimizationRender.DrawingScreenFontColourLabelPiece = containerElementParser.GetValue(xmlItem, "DrawingScreenFontColourLabelPiece", "Black");
            settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionTop = containerElementParser.GetValue(xmlItem, "DrawingScreenFontColourLabelSheetDimensionTop", "Black");
            settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionSide = containerElementParser.GetValue(xmlItem, "DrawingScreenFontColourLabelSheetDimensionSide", "Black");
            settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionTop = containerElementParser.GetValue(xmlItem, "DrawingScreenFontColourLabelPieceDimensionTop", "Black");
            settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionSide = containerElementParser.GetValue(xmlItem, "DrawingScreenFontColourLabelPieceDimensionSide", "Black");
            settingsOptimizationRender.DrawingScreenLineColourEdging = containerElementParser.GetValue(xmlItem, "DrawingScreenLineColourEdging", "Black");
            // Grooving, holes and, further down, cut lines are the only screen line colours with
            // non-black fallbacks ("MediumBlue", "Magenta", "LightGray"); every print line colour
            // falls back to "Black".
            settingsOptimizationRender.DrawingScreenLineColourGrooving = containerElementParser.GetValue(xmlItem, "DrawingScreenLineColourGrooving", "MediumBlue");
            settingsOptimizationRender.DrawingScreenLineColourHoles = containerElementParser.GetValue(xmlItem, "DrawingScreenLineColourHoles", "Magenta");
            settingsOptimizationRender.DrawingPrintLineColourEdging = containerElementParser.GetValue(xmlItem, "DrawingPrintLineColourEdging", "Black");
            settingsOptimizationRender.DrawingPrintLineColourGrooving = containerElementParser.GetValue(xmlItem, "DrawingPrintLineColourGrooving", "Black");
            settingsOptimizationRender.DrawingPrintLineColourHoles = containerElementParser.GetValue(xmlItem, "DrawingPrintLineColourHoles", "Black");
            // Cut lines differ between outputs: the screen fallback is "LightGray", the print
            // fallback "Black".
            settingsOptimizationRender.DrawingScreenLineColourCut = containerElementParser.GetValue(xmlItem, "DrawingScreenLineColourCut", "LightGray");
            settingsOptimizationRender.DrawingPrintLineColourCut = containerElementParser.GetValue(xmlItem, "DrawingPrintLineColourCut", "Black");
            settingsOptimizationRender.DrawingPrintLineColourSheet = containerElementParser.GetValue(xmlItem, "DrawingPrintLineColourSheet", "Black");
            settingsOptimizationRender.DrawingPrintLineColourPiece = containerElementParser.GetValue(xmlItem, "DrawingPrintLineColourPiece", "Black");
            settingsOptimizationRender.DrawingPrintFillColourSheet = containerElementParser.GetValue(xmlItem, "DrawingPrintFillColourSheet", "White");
            settingsOptimizationRender.DrawingPrintFillColourPiece = containerElementParser.GetValue(xmlItem, "DrawingPrintFillColourPiece", "White");
            settingsOptimizationRender.DrawingPrintFontColourLabelPiece = containerElementParser.GetValue(xmlItem, "DrawingPrintFontColourLabelPiece", "Black");
            settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionTop = containerElementParser.GetValue(xmlItem, "DrawingPrintFontColourLabelSheetDimensionTop", "Black");
            settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionSide = containerElementParser.GetValue(xmlItem, "DrawingPrintFontColourLabelSheetDimensionSide", "Black");
            settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionTop = containerElementParser.GetValue(xmlItem, "DrawingPrintFontColourLabelPieceDimensionTop", "Black");
            settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionSide = containerElementParser.GetValue(xmlItem, "DrawingPrintFontColourLabelPieceDimensionSide", "Black");

            // Bool fallbacks pick the bool overload; all four switches in this group pass true as
            // their fallback.
            settingsOptimizationRender.DrawingScreenHideDimensionsThatCanNotFit = containerElementParser.GetValue(xmlItem, "DrawingScreenHideDimensionsThatCanNotFit", true);
            settingsOptimizationRender.DrawingPrintHideDimensionsThatCanNotFit  = containerElementParser.GetValue(xmlItem, "DrawingPrintHideDimensionsThatCanNotFit", true);
            settingsOptimizationRender.DrawingPrintPanelLabelShouldFollowLongestSide  = containerElementParser.GetValue(xmlItem, "DrawingPrintPanelLabelShouldFollowLongestSide", true);
            settingsOptimizationRender.DrawingScreenPanelLabelShouldFollowLongestSide  = containerElementParser.GetValue(xmlItem, "DrawingScreenPanelLabelShouldFollowLongestSide", true);
            // These ten label-display flags take no value from the XML: any element with these
            // names in the container is ignored, and each flag is true after every Load.
            settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionSide = true;
            settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionSide = true;
            settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionTop = true;
            settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionTop = true;
            settingsOptimizationRender.DrawingPrintDisplayLabelPiece = true;
            settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionSide = true;
            settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionSide = true;
            settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionTop = true;
            settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionTop = true;
            settingsOptimizationRender.DrawingScreenDisplayLabelPiece = true;

            // Unlike the label flags above, the visibility of cut lines, groove lines and holes is
            // read from the XML, for both screen and print, each with fallback true.
            settingsOptimizationRender.DrawingScreenDisplayCutLines = containerElementParser.GetValue(xmlItem, "DrawingScreenDisplayCutLines", true);
            settingsOptimizationRender.DrawingScreenDisplayGrooveLines = containerElementParser.GetValue(xmlItem, "DrawingScreenDisplayGrooveLines", true);
            settingsOptimizationRender.DrawingScreenDisplayHoles = containerElementParser.GetValue(xmlItem, "DrawingScreenDisplayHoles", true);
            settingsOptimizationRender.DrawingPrintDisplayCutLines = containerElementParser.GetValue(xmlItem, "DrawingPrintDisplayCutLines", true);
            settingsOptimizationRender.DrawingPrintDisplayGrooveLines = containerElementParser.GetValue(xmlItem, "DrawingPrintDisplayGrooveLines", true);
            settingsOptimizationRender.DrawingPrintDisplayHoles = containerElementParser.GetValue(xmlItem, "DrawingPrintDisplayHoles", true);

        }
    }
}
