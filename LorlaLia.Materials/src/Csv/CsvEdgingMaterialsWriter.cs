/*
 * Exports edging materials as delimited text: WriteMaterials builds the whole file in a
 * StringBuilder and hands it to the injected text-file writer in a single call. The output is an
 * export-title line, a localized header row of 17 columns, then one row per material in the same
 * column order. The delimiter, the quote character and whether fields are quoted come from the CSV
 * settings. The localization setting's measurement type picks which per-unit cost and price
 * properties are exported. Measurement columns go through the injected converter and
 * ConverMeasurementWith, which doubles any quote string inside the converted text.
 */
namespace LorlaLia.Materials.Csv
{
    #region using
    
    using System.Collections.Generic;
    using System.Text;

    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Materials.Interfaces;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.Services;
    using LorlaLia.Settings.Interfaces;

    #endregion

    /// <summary>
    /// Holds no per-call state, only the four injected services, so one instance can serve several
    /// exports.
    /// </summary>
    public class CsvEdgingMaterialsWriter : IEdgingMaterialsWriter
    {
        #region Constructors and Destructors

        /// <summary>
        /// Stores the injected services without checking them for null; a missing one only fails
        /// when WriteMaterials first uses it.
        /// </summary>
        public CsvEdgingMaterialsWriter(IConvertMeasurementToText convertMeasurementToText, ITextFileWriter textFileWriter, ISettingsCsv settingsCsv, ISettingsLocalization settingsLocalization)
        {
            this.mSettingsCsv = settingsCsv;
            this.mConvertMeasurementToText = convertMeasurementToText;
            this.mTextFileWriter = textFileWriter;
            this.mSettingsLocalization = settingsLocalization;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Turns a base measurement value into display text for the Width, RollLength and Thickness
        /// columns.
        /// </summary>
        private readonly IConvertMeasurementToText mConvertMeasurementToText;
        /// <summary>
        /// Receives the finished text and the target path; it is the only output of this class.
        /// </summary>
        private readonly ITextFileWriter mTextFileWriter;
        /// <summary>
        /// Source of the delimiter, the quote character and the flag that turns field quoting on.
        /// </summary>
        private readonly ISettingsCsv mSettingsCsv;
        /// <summary>
        /// Its MeasurementType is read in each of the four unit switches for every row.
        /// </summary>
        private readonly ISettingsLocalization mSettingsLocalization;

        #endregion

        #region Implemented Interfaces

        #region IEdgingMaterialsWriter

        /// <summary>
        /// Builds the export text and writes it to path in one call; an empty materials sequence
        /// still yields the title line and header row. Each field is written as quote + value +
        /// quote + delimiter, except the last column, which gets no trailing delimiter; e.g. with
        /// quote " and delimiter ; the name Oak becomes "Oak";.
        /// </summary>
        public void WriteMaterials(string path, IEnumerable<IEdgingMaterial> materials)
        {
            // This character wraps only the ReportTags value, inside the normal field quotes: a
            // double quote when QuoteChar is null or empty, otherwise a single quote. For example
            // QuoteChar " with quoting on turns tags a b into "'a b'".
            char quote = string.IsNullOrEmpty(this.mSettingsCsv.QuoteChar) ? '"' : '\'';

            StringBuilder csvstr = new StringBuilder();
            var mDelimeter = this.mSettingsCsv.ExportDelimeterChar;
            // When ExportIncludeQuoteFields is false mQoute is empty, so fields are written bare
            // and ConverMeasurementWith skips its quote doubling.
            var mQoute = this.mSettingsCsv.ExportIncludeQuoteFields ? this.mSettingsCsv.QuoteChar : string.Empty;

            // The title line also ends with the delimiter, so it holds the title and an empty
            // second field.
            csvstr.AppendLine(Resources.CSVExportText + mDelimeter); // Export Header
            StringBuilder rowText = new StringBuilder();

            // Header columns must stay in the same order as the row fields below; adding or moving
            // a column needs the same change in both places or values land under the wrong
            // heading.
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.Name, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.ShortName, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.SupplierWebsite, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.ImportCode, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.Width, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.RollLength, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.Thickness, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.Cost, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.Price, mDelimeter));
            // The heading spells out the numeric coding written in the rows, where the value comes
            // from LorlaLiaConversion.ToInt32(material.PriceMethod).
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.PriceMethod + " (" + Resources.PerFullRoll + "=0 " + Resources.Per + "=1)", mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.DisplayThickness, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.MachiningChargeApply, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.MachiningChargePrice, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.MachiningCost, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.WasteagePercent, mDelimeter));
            rowText.Append(string.Format("{0}{1}{0}{2}", mQoute, Resources.WastagePerEdging, mDelimeter));
            // Last column, so no delimiter follows it.
            rowText.Append(string.Format("{0}{1}{0}", mQoute, Resources.ReportTags));
            csvstr.AppendLine(rowText.ToString()); // header

            
            // materials is enumerated once; each row is built in its own StringBuilder and
            // appended as one line.
            foreach(var material in materials)
            {
                var row = new StringBuilder();

                // Text fields are wrapped in mQoute as they are; only the three measurement
                // columns pass through ConverMeasurementWith for quote doubling.
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.Name, mDelimeter));
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.ShortName, mDelimeter));
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.SupplierWebsite, mDelimeter));
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.ImportCode, mDelimeter));
                // mQoute, not the delimiter, is passed as the string to double inside the
                // converted text.
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, this.ConverMeasurementWith(material.Width, mQoute), mDelimeter));
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, this.ConverMeasurementWith(material.RollLength, mQoute), mDelimeter));
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, this.ConverMeasurementWith(material.Thickness, mQoute), mDelimeter));
                // Selects the cost property: both inch types use per-inch, both feet types
                // per-foot, Millimeters and Centimeters per-meter, Generic per-unit, and any other
                // value per-millimeter. The same mapping is repeated for price, machining price
                // and machining cost, and the four switches must be kept in step so a row's money
                // columns share one unit.
                switch (mSettingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        // Numbers are formatted by string.Format with the current culture, so
                        // decimal separators follow the machine's settings.
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.CostPerInch, mDelimeter));
                        break;
                    case MeasurementTypes.FeetDecimal:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.CostPerFoot, mDelimeter));
                        break;
                    case MeasurementTypes.InchesDecimal:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.CostPerInch, mDelimeter));
                        break;
                    case MeasurementTypes.FeetBase32:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.CostPerFoot, mDelimeter));
                        break;
                    case MeasurementTypes.Millimeters:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.CostPerMeter, mDelimeter));
                        break;
                    case MeasurementTypes.Generic:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.CostPerUnit, mDelimeter));
                        break;
                    case MeasurementTypes.Centimeters:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.CostPerMeter, mDelimeter));
                        break;
                    default:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.CostPerMillimeter, mDelimeter));
                        break;
                }
                // Same unit mapping as the cost column, applied to the sale price.
                switch (mSettingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.PricePerInch, mDelimeter));
                        break;
                    case MeasurementTypes.FeetDecimal:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.PricePerFoot, mDelimeter));
                        break;
                    case MeasurementTypes.InchesDecimal:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.PricePerInch, mDelimeter));
                        break;
                    case MeasurementTypes.FeetBase32:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.PricePerFoot, mDelimeter));
                        break;
                    case MeasurementTypes.Millimeters:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.PricePerMeter, mDelimeter));
                        break;
                    case MeasurementTypes.Generic:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.PricePerUnit, mDelimeter));
                        break;
                    case MeasurementTypes.Centimeters:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.PricePerMeter, mDelimeter));
                        break;
                    default:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.PricePerMillimeter, mDelimeter));
                        break;
                }
                // Written as an integer, matching the 0 and 1 legend in the PriceMethod heading.
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, LorlaLiaConversion.ToInt32(material.PriceMethod), mDelimeter));
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.ThicknessDisplay, mDelimeter));
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningChargeApply, mDelimeter));
                
                // Same unit mapping again, for the machining charge price.
                switch (mSettingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningPricePerInch, mDelimeter));
                        break;
                    case MeasurementTypes.FeetDecimal:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningPricePerFoot, mDelimeter));
                        break;
                    case MeasurementTypes.InchesDecimal:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningPricePerInch, mDelimeter));
                        break;
                    case MeasurementTypes.FeetBase32:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningPricePerFoot, mDelimeter));
                        break;
                    case MeasurementTypes.Millimeters:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningPricePerMeter, mDelimeter));
                        break;
                    case MeasurementTypes.Generic:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningPricePerUnit, mDelimeter));
                        break;
                    case MeasurementTypes.Centimeters:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningPricePerMeter, mDelimeter));
                        break;
                    default:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningPricePerMillimeter, mDelimeter));
                        break;
                }

                // Same unit mapping again, for the machining cost.
                switch (mSettingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningCostPerInch, mDelimeter));
                        break;
                    case MeasurementTypes.FeetDecimal:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningCostPerFoot, mDelimeter));
                        break;
                    case MeasurementTypes.InchesDecimal:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningCostPerInch, mDelimeter));
                        break;
                    case MeasurementTypes.FeetBase32:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningCostPerFoot, mDelimeter));
                        break;
                    case MeasurementTypes.Millimeters:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningCostPerMeter, mDelimeter));
                        break;
                    case MeasurementTypes.Generic:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningCostPerUnit, mDelimeter));
                        break;
                    case MeasurementTypes.Centimeters:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningCostPerMeter, mDelimeter));
                        break;
                    default:
                        row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.MachiningCostPerMillimeter, mDelimeter));
                        break;
                }

                row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.WasteagePercent, mDelimeter));
                row.Append(string.Format("{0}{1}{0}{2}", mQoute, material.WastagePerEdging, mDelimeter));
                // ReportTags gets the inner quote character on both sides and then the usual
                // mQoute wrapping; as the last column it has no delimiter after it.
                row.Append(string.Format("{0}{1}{0}", mQoute, quote + material.ReportTags + quote));
                

                // AppendLine ends each row with Environment.NewLine.
                csvstr.AppendLine(row.ToString());
            }

            // No write call happens until every row is built, so an exception while reading a
            // material stops the export before the writer is reached.
            this.mTextFileWriter.Write(path, csvstr.ToString());
            
        }

        /// <summary>
        /// Converts a base measurement to text through the injected converter, then doubles each
        /// occurrence of the given string so the value can sit inside quotes; e.g. with " a
        /// converted 12" becomes 12"". An empty or whitespace-only argument leaves the text
        /// unchanged, because the check runs on the trimmed value.
        /// </summary>
        private string ConverMeasurementWith(double value, string delimiter)
        {
            var convertedString = this.mConvertMeasurementToText.ConvertBaseMeasureToString(value);
            if (!string.IsNullOrEmpty(delimiter.Trim()))
                convertedString = convertedString.Replace(delimiter, delimiter + delimiter);
            return convertedString;
        }

        #endregion

        #endregion
    }
}
