/*
 * Serializes the drawing and render options for both on-screen display and printed output into a
 * flat list of XML elements, one per property. The render settings object is injected through the
 * constructor and read property by property each time CreateElements runs, so every call builds a
 * new list from the values held at that moment. Each element is named by a Tags constant and holds
 * the property's value as content, which XElement turns into text. The list order is the order the
 * elements take once they are added to a parent.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    /// <summary>
    /// Holds no state beyond the injected settings reference, so one instance can produce any
    /// number of exports; nothing it returns is cached or shared between calls.
    /// </summary>
    public class SettingsOptimizationRenderSettingsWrapperToXElement : ISettingsOptimizationRenderSettingsWrapperToXElement
    {
        /// <summary>
        /// Only the reference is stored, so changes made to the settings after construction show up
        /// in the next CreateElements result. Neither this field nor the constructor is checked for
        /// null; a null value fails only when CreateElements reads its first property.
        /// </summary>
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;

        /// <summary>
        /// Stores the given settings source without reading any of its properties, so construction
        /// never depends on the current setting values.
        /// </summary>
        public SettingsOptimizationRenderSettingsWrapperToXElement(ISettingsOptimizationRender settingsOptimizationRender)
        {
            _settingsOptimizationRender = settingsOptimizationRender;
        }

        /// <summary>
        /// Builds and returns a new List of 64 elements on every call, so callers may change or
        /// attach it without affecting later calls. XElement decides how each value becomes text. A
        /// bool is written as lowercase true or false, and double, float and decimal use invariant
        /// XML number formatting. Any other type uses its ToString, so an enum would be written by
        /// member name. A null value would leave the element empty rather than omit it.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            // Entries fall into groups: which labels and sheet or piece dimensions are shown,
            // whether cut lines, groove lines and holes are drawn, line thicknesses, label font
            // sizes, line, fill and font colours, whether panel labels follow the longest side,
            // and whether dimensions that cannot fit are hidden. Each tag containing Screen has a
            // matching tag containing Print, giving 32 pairs. Some pairs sit next to each other
            // and others are far apart, so adding an option to one medium means finding its
            // counterpart's position separately.
            var settingsElementSet = new List<XElement>
                                      {
                                          new XElement(Tags.DrawingPrintDisplayLabelSheetDimensionSide, _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionSide),
                                          new XElement(Tags.DrawingPrintDisplayLabelPieceDimensionSide, _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionSide),
                                          new XElement(Tags.DrawingPrintDisplayLabelPieceDimensionTop, _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionTop),
                                          new XElement(Tags.DrawingPrintDisplayLabelSheetDimensionTop, _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionTop),
                                          new XElement(Tags.DrawingPrintDisplayLabelPiece, _settingsOptimizationRender.DrawingPrintDisplayLabelPiece),
                                          new XElement(Tags.DrawingScreenDisplayLabelSheetDimensionSide, _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionSide),
                                          new XElement(Tags.DrawingScreenDisplayLabelPieceDimensionSide, _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionSide),
                                          new XElement(Tags.DrawingScreenDisplayLabelPieceDimensionTop, _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionTop),
                                          new XElement(Tags.DrawingScreenDisplayLabelSheetDimensionTop, _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionTop),
                                          new XElement(Tags.DrawingScreenDisplayLabelPiece, _settingsOptimizationRender.DrawingScreenDisplayLabelPiece),

                                          new XElement(Tags.DrawingScreenDisplayCutLines, _settingsOptimizationRender.DrawingScreenDisplayCutLines),
                                          new XElement(Tags.DrawingScreenDisplayGrooveLines, _settingsOptimizationRender.DrawingScreenDisplayGrooveLines),
                                          new XElement(Tags.DrawingScreenDisplayHoles, _settingsOptimizationRender.DrawingScreenDisplayHoles),

                                          new XElement(Tags.DrawingPrintDisplayCutLines, _settingsOptimizationRender.DrawingPrintDisplayCutLines),
                                          new XElement(Tags.DrawingPrintDisplayGrooveLines, _settingsOptimizationRender.DrawingPrintDisplayGrooveLines),
                                          new XElement(Tags.DrawingPrintDisplayHoles, _settingsOptimizationRender.DrawingPrintDisplayHoles),

                                          new XElement(Tags.DrawingScreenLineThicknessSheet, _settingsOptimizationRender.DrawingScreenLineThicknessSheet),
                                          new XElement(Tags.DrawingScreenLineThicknessPiece, _settingsOptimizationRender.DrawingScreenLineThicknessPiece),
                                          new XElement(Tags.DrawingScreenLineThicknessEdging, _settingsOptimizationRender.DrawingScreenLineThicknessEdging),

                                          new XElement(Tags.DrawingScreenFontSizeLabelPiece, _settingsOptimizationRender.DrawingScreenFontSizeLabelPiece),
                                          new XElement(Tags.DrawingScreenFontSizeLabelSheetDimensionTop, _settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionTop),
                                          new XElement(Tags.DrawingScreenFontSizeLabelSheetDimensionSide, _settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionSide),
                                          new XElement(Tags.DrawingScreenFontSizeLabelPieceDimensionTop, _settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionTop),
                                          new XElement(Tags.DrawingScreenFontSizeLabelPieceDimensionSide, _settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionSide),

                                          new XElement(Tags.DrawingScreenLineColourEdging, _settingsOptimizationRender.DrawingScreenLineColourEdging),
                                          new XElement(Tags.DrawingScreenLineColourGrooving, _settingsOptimizationRender.DrawingScreenLineColourGrooving),
                                          new XElement(Tags.DrawingScreenLineColourHoles, _settingsOptimizationRender.DrawingScreenLineColourHoles),

                                          new XElement(Tags.DrawingPrintLineColourEdging, _settingsOptimizationRender.DrawingPrintLineColourEdging),
                                          new XElement(Tags.DrawingPrintLineColourGrooving, _settingsOptimizationRender.DrawingPrintLineColourGrooving),
                                          new XElement(Tags.DrawingPrintLineColourHoles, _settingsOptimizationRender.DrawingPrintLineColourHoles),

                                          new XElement(Tags.DrawingScreenLineColourCut, _settingsOptimizationRender.DrawingScreenLineColourCut),
                                          new XElement(Tags.DrawingPrintLineColourCut, _settingsOptimizationRender.DrawingPrintLineColourCut),

                                          new XElement(Tags.DrawingScreenLineThicknessCut, _settingsOptimizationRender.DrawingScreenLineThicknessCut),
                                          new XElement(Tags.DrawingPrintLineThicknessCut, _settingsOptimizationRender.DrawingPrintLineThicknessCut),

                                          new XElement(Tags.DrawingScreenLineColourSheet, _settingsOptimizationRender.DrawingScreenLineColourSheet),
                                          new XElement(Tags.DrawingScreenLineColourPiece, _settingsOptimizationRender.DrawingScreenLineColourPiece),

                                          new XElement(Tags.DrawingScreenFillColourSheet, _settingsOptimizationRender.DrawingScreenFillColourSheet),
                                          new XElement(Tags.DrawingScreenFillColourPiece, _settingsOptimizationRender.DrawingScreenFillColourPiece),

                                          new XElement(Tags.DrawingScreenFontColourLabelPiece, _settingsOptimizationRender.DrawingScreenFontColourLabelPiece),
                                          new XElement(Tags.DrawingScreenFontColourLabelSheetDimensionTop, _settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionTop),
                                          new XElement(Tags.DrawingScreenFontColourLabelSheetDimensionSide, _settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionSide),
                                          new XElement(Tags.DrawingScreenFontColourLabelPieceDimensionTop, _settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionTop),
                                          new XElement(Tags.DrawingScreenFontColourLabelPieceDimensionSide, _settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionSide),


                                          new XElement(Tags.DrawingPrintLineThicknessSheet, _settingsOptimizationRender.DrawingPrintLineThicknessSheet),
                                          new XElement(Tags.DrawingPrintLineThicknessPiece, _settingsOptimizationRender.DrawingPrintLineThicknessPiece),
                                          new XElement(Tags.DrawingPrintLineThicknessEdging, _settingsOptimizationRender.DrawingPrintLineThicknessEdging),

                                          new XElement(Tags.DrawingPrintFontSizeLabelPiece, _settingsOptimizationRender.DrawingPrintFontSizeLabelPiece),
                                          new XElement(Tags.DrawingPrintFontSizeLabelSheetDimensionTop, _settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionTop),
                                          new XElement(Tags.DrawingPrintFontSizeLabelSheetDimensionSide, _settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionSide),
                                          new XElement(Tags.DrawingPrintFontSizeLabelPieceDimensionTop, _settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionTop),
                                          new XElement(Tags.DrawingPrintFontSizeLabelPieceDimensionSide, _settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionSide),

                                          new XElement(Tags.DrawingPrintLineColourSheet, _settingsOptimizationRender.DrawingPrintLineColourSheet),
                                          new XElement(Tags.DrawingPrintLineColourPiece, _settingsOptimizationRender.DrawingPrintLineColourPiece),

                                          new XElement(Tags.DrawingPrintFillColourSheet, _settingsOptimizationRender.DrawingPrintFillColourSheet),
                                          new XElement(Tags.DrawingPrintFillColourPiece, _settingsOptimizationRender.DrawingPrintFillColourPiece),

                                          new XElement(Tags.DrawingPrintFontColourLabelPiece, _settingsOptimizationRender.DrawingPrintFontColourLabelPiece),
                                          new XElement(Tags.DrawingPrintFontColourLabelSheetDimensionTop, _settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionTop),
                                          new XElement(Tags.DrawingPrintFontColourLabelSheetDimensionSide, _settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionSide),
                                          new XElement(Tags.DrawingPrintFontColourLabelPieceDimensionTop, _settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionTop),
                                          new XElement(Tags.DrawingPrintFontColourLabelPieceDimensionSide, _settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionSide),

                                          new XElement(Tags.DrawingPrintPanelLabelShouldFollowLongestSide, _settingsOptimizationRender.DrawingPrintPanelLabelShouldFollowLongestSide),
                                          new XElement(Tags.DrawingScreenPanelLabelShouldFollowLongestSide, _settingsOptimizationRender.DrawingScreenPanelLabelShouldFollowLongestSide),

                                          new XElement(Tags.DrawingPrintHideDimensionsThatCanNotFit, _settingsOptimizationRender.DrawingPrintHideDimensionsThatCanNotFit),
                                          new XElement(Tags.DrawingScreenHideDimensionsThatCanNotFit, _settingsOptimizationRender.DrawingScreenHideDimensionsThatCanNotFit),
                                      };

            // The returned elements have no parent yet. Adding them to an XDocument or XElement
            // parents them there, and adding the same instances to a second parent clones them
            // instead of moving them.
            return settingsElementSet;
        }
    }
}
