/*
 * Keeps the measurement-to-text converter given once and pairs it with each caller-supplied base
 * renderer, returning a new SheetPanelDimensionRenderer per Create call.
 */
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
	public class SheetPanelDimensionRendererFactory
	{
		private readonly IConvertMeasurementToText _convertMeasurementToText;

		public SheetPanelDimensionRendererFactory(IConvertMeasurementToText convertMeasurementToText)
		{
			_convertMeasurementToText = convertMeasurementToText;
		}

		public SheetPanelDimensionRenderer Create(IBaseRenderer baseRenderer)
		{
			return new SheetPanelDimensionRenderer(_convertMeasurementToText, baseRenderer);
		}
	}
}
