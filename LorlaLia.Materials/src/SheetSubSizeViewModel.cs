/*
 * Presents one sub-sheet size for display, turning its stored length and width into text through
 * the measurement converter and its quantity limit into a string.
 */
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Materials
{
    public class SheetSubSizeViewModel
    {
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public SheetSubSizeViewModel(IConvertMeasurementToText convertMeasurementToText, ISheetSize sheetSize)
        {
            _convertMeasurementToText = convertMeasurementToText;
            SheetSize = sheetSize;
        }

        public ISheetSize SheetSize { get; private set; }

        public string DisplayLength { get { return _convertMeasurementToText.ConvertBaseMeasureToString(SheetSize.Length); } }

        public string DisplayWidth { get { return _convertMeasurementToText.ConvertBaseMeasureToString(SheetSize.Width); } }

        public string MaxQuantity { get { return SheetSize.Quantity.ToString(); } }

        /// <summary>
        /// A quantity of -1 means no limit and shows the localized unlimited text; any other value
        /// is shown as its number, e.g. 5 becomes "5", while MaxQuantity above would show -1 as
        /// "-1".
        /// </summary>
        public string MaxQuantityString
        {
            get
            {
                if (SheetSize.Quantity == -1) return Resources.Unlimited;
                return SheetSize.Quantity.ToString();
            }
        }
    }
}
