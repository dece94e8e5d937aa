/*
 * Creates SheetPanelDimensionRenderer instances that share the one measurement-to-text converter
 * given at construction, each bound to the base renderer passed to Create.
 */
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class SheetPanelDimensionRendererFactory
    {
        private readonly IConvertMeasurementToText            convertMeasurementToText;
        public SheetPanelDimensionRendererFactory(IConvertMeasurementToText convertMeasurementToText)
        {
            this.convertMeasurementToText = convertMeasurementToText;
        }
        public SheetPanelDimensionRenderer Create(IBaseRenderer baseRenderer)
        {
            return new SheetPanelDimensionRenderer(convertMeasurementToText, baseRenderer);
        }
    }
}
