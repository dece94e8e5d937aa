/*
 * Creates the display row for a sub-sheet size, giving each row the same measurement-to-text
 * converter so all rows format lengths and widths alike.
 */
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Materials
{
    public class SheetSubSizeViewModelFactory
    {
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public SheetSubSizeViewModelFactory(IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
        }

        public SheetSubSizeViewModel Create(ISheetSize sheetSize)
        {
            return new SheetSubSizeViewModel(_convertMeasurementToText, sheetSize);
        }
    }
}
