/*
 * Builds a delimited text export of sheet materials in memory and writes it out in one call to the
 * text file writer. WriteMaterials first writes a line naming the delimiter, then a header row of
 * localized column titles, then one row per material in the same column order. Quoting and the
 * delimiter come from the CSV settings. Per-area and per-length prices are picked by the
 * localization measurement type. Measurement values go through ConvertBaseMeasureToString, which
 * turns base measures into text and doubles any quote character inside them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Materials.Csv
{
    /// <summary>
    /// Writes the materials and the sub-sheets to the csv file
    /// </summary>
    public class CsvSheetMaterialsWriter : ISheetMaterialsWriter
    {
        /// <summary>
        /// Turns base measurements (thickness, size, blade, trims) into display text; used only
        /// through ConvertBaseMeasureToString.
        /// </summary>
        private readonly IConvertMeasurementToText _convertText;
        /// <summary>
        /// Its MeasurementType is read again for each material, and it decides which per-area and
        /// per-length price properties are exported.
        /// </summary>
        private readonly ISettingsLocalization _settingsLocalization;
        /// <summary>
        /// Receives the whole file as one string at the end of WriteMaterials, so nothing reaches
        /// the file until every row is built.
        /// </summary>
        private readonly ITextFileWriter _textFileWriter;
        /// <summary>
        /// Supplies the delimiter, whether fields are quoted, and the quote character.
        /// </summary>
        private readonly ISettingsCsv _settingsCsv;

        /// <summary>
        /// Only stores the collaborators; no settings are read here, so changes made to the
        /// settings before WriteMaterials runs are picked up.
        /// </summary>
        public CsvSheetMaterialsWriter(IConvertMeasurementToText convertMeasurementToText, ISettingsLocalization settingsLocalization, ITextFileWriter textFileWriter, ISettingsCsv settingsCsv)
        {
            _settingsCsv = settingsCsv;
            _convertText = convertMeasurementToText;
            _settingsLocalization = settingsLocalization;
            _textFileWriter = textFileWriter;
        }

        /// <summary>
        /// Every cell is written as quote + value + quote + delimiter, except the last cell of the
        /// header and of each row, which has no trailing delimiter. An empty materials sequence
        /// still yields a file with the delimiter line and the header row.
        /// </summary>
        public void WriteMaterials(string path, IEnumerable<ISheetMaterial> materials)
        {
            var builder = new StringBuilder( );
            // Placed after every cell except the last one on a line.
            var delimeter = _settingsCsv.ExportDelimeterChar;
            // When quoting is off this is empty, so a cell such as Name "Oak" with delimiter ","
            // comes out as Oak, and with quote set to a double quote it comes out as "Oak",.
            var quote = _settingsCsv.ExportIncludeQuoteFields ? _settingsCsv.QuoteChar : "";

            // Records the delimiter on the file's first line, before the header row.
            builder.AppendLine("Delimiter = " + delimeter);
            var header = "";

            // The order of these titles must match the order of the Append calls in the loop
            // below; adding, removing or moving a column means changing both places, or the values
            // will sit under the wrong titles.
            var columns = new List<string>
                              {
                                  string.Format("{0}{1}{0}{2}", quote, Resources.ShortName, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.SupplierWebsite, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.ImportCode, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.Thickness, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.Length, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.Width, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.HasGrain, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.Cost, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.Price, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.TaxApply1, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.TaxApply2, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.PriceMethod + " (" + Resources.PerFullSheet + " | " + Resources.Per + " " + Resources.SQM + ")", delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.ReportTags, delimeter),

                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.ChargePerUnit, delimeter),
                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.CostPerUnit, delimeter),
                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.PricePerUnit, delimeter),

                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.ChargePerSheet,  delimeter),
                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.CostPerSheet,  delimeter),
                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.PricePerSheet,  delimeter),

                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.ChargePerCut,  delimeter),
                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.CostPerCut, delimeter),
                                  string.Format("{0}{1} {2}{0}{3}", quote, Resources.Cutting, Resources.PricePerCut, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.MaterialSubSizes + " (" + Resources.Length + "|" + Resources.Width + "|" + Resources.MaxQuantity + ")", delimeter),

                                  string.Format("{0}{1}{0}{2}", quote, Resources.OverrideBladeThickness, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.BladeThickness, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.SheetTrimTop, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.SheetTrimLeft, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.SheetTrimBottom, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote, Resources.SheetTrimRight, delimeter),
                                  string.Format("{0}{1}{0}{2}", quote,Resources.ExcludeTrimFromCuttingPrice, delimeter)
                              };

            // Name is kept apart from the list and then put first; the material rows also start
            // with Name.
            var columnHeader = string.Format("{0}{1}{0}{2}", quote, Resources.Name, delimeter);
            // The closing title has no delimiter after it, matching the last cell of each material
            // row.
            var columnHeader1 = string.Format("{0}{1}{0}", quote, Resources.OverrideGlobalSheetTrim);

            // Inserting at Count is the same as appending, so OverrideGlobalSheetTrim becomes the
            // final column.
            columns.Insert(0, columnHeader);
            columns.Insert(columns.Count, columnHeader1);


            // Joins the cells starting from the empty header; each cell already carries its own
            // delimiter, so with "," and no quoting, "Name," + "Short Name," + ... + the closing
            // title gives one comma-separated line.
            header = columns.Aggregate(header, (current, s) => current + s);

            builder.AppendLine(header);
            // Writes one line per material, in the order the sequence yields them.
            foreach (var sheetMaterial in materials)
            {
                // Each row is built in its own builder and then added to the file builder as a
                // single line.
                var materialBuilder = new StringBuilder();
                materialBuilder.Append( string.Format("{0}{1}{0}{2}", quote, sheetMaterial.Name, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.ShortName, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.SupplierWebsite, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.ImportCode, delimeter));
                // Measurements go through the helper, so a quote character inside the converted
                // text is doubled and cannot close the cell early.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, ConvertBaseMeasureToString( sheetMaterial.Thickness, quote ), delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, ConvertBaseMeasureToString(sheetMaterial.Size.Length, quote), delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, ConvertBaseMeasureToString(sheetMaterial.Size.Width, quote), delimeter));
                // Booleans are formatted by string.Format, so this cell holds the bool's text
                // form, such as True or False.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.HasGrain, delimeter));

                // Picks which cost-per-area property fills the Cost column according to the
                // measurement type. Any value not listed falls to the default, per square
                // millimetre. The four switches here and below list the cases in the same order; a
                // new measurement type must be added to all of them.
                switch (_settingsLocalization.MeasurementType)
                {
                    case (MeasurementTypes.InchesDecimal):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CostPerSquareInch, delimeter));
                        break;
                    case (MeasurementTypes.FeetBase32):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CostPerSquareFoot, delimeter));
                        break;
                    case (MeasurementTypes.InchesBase32):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CostPerSquareInch, delimeter));
                        break;
                    case (MeasurementTypes.FeetDecimal):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CostPerSquareFoot, delimeter));
                        break;
                    case (MeasurementTypes.Millimeters):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CostPerSquareMeter, delimeter));
                        break;
                    case (MeasurementTypes.Generic):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CostPerSquareUnit, delimeter));
                        break;
                    case (MeasurementTypes.Centimeters):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CostPerSquareMeter, delimeter));
                        break;
                    default:
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CostPerSquareMillimeter, delimeter));
                        break;
                }
                // Same choice as above for the Price column, using the matching price-per-area
                // properties.
                switch (_settingsLocalization.MeasurementType)
                {
                    case (MeasurementTypes.InchesDecimal):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.PricePerSquareInch, delimeter));
                        break;
                    case (MeasurementTypes.FeetBase32):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.PricePerSquareFoot, delimeter));
                        break;
                    case (MeasurementTypes.InchesBase32):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.PricePerSquareInch, delimeter));
                        break;
                    case (MeasurementTypes.FeetDecimal):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.PricePerSquareFoot, delimeter));
                        break;
                    case (MeasurementTypes.Millimeters):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.PricePerSquareMeter, delimeter));
                        break;
                    case (MeasurementTypes.Generic):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.PricePerSquareUnit, delimeter));
                        break;
                    case (MeasurementTypes.Centimeters):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.PricePerSquareMeter, delimeter));
                        break;
                    default:
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.PricePerSquareMillimeter, delimeter));
                        break;
                }
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.Tax1Apply, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.Tax2Apply, delimeter));
                // The price method is written as its integer value, not as its name, so a reader
                // of the file must map the number back.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, LorlaLiaConversion.ToInt32( sheetMaterial.PriceMethod), delimeter));
                // Trim removes only leading and trailing double-quote characters, so stored tags
                // such as "kitchen" in double quotes are written as kitchen inside the configured
                // quote.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.ReportTags.Trim('\"') , delimeter));

                // The per-unit-length charge is written as it is, with no choice by measurement
                // type, unlike the cost and price columns that follow.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingChargePerUnitLength, delimeter));
                // Picks the cutting cost per length unit by measurement type; the default is per
                // millimetre.
                switch (_settingsLocalization.MeasurementType)
                {
                    case (MeasurementTypes.InchesDecimal):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerInch, delimeter));
                        break;
                    case (MeasurementTypes.FeetBase32):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerFoot, delimeter));
                        break;
                    case (MeasurementTypes.InchesBase32):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerInch, delimeter));
                        break;
                    case (MeasurementTypes.FeetDecimal):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerFoot, delimeter));
                        break;
                    case (MeasurementTypes.Millimeters):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerMeter, delimeter));
                        break;
                    case (MeasurementTypes.Generic):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerUnit, delimeter));
                        break;
                    case (MeasurementTypes.Centimeters):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerMeter, delimeter));
                        break;
                    default:
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerMillimeter, delimeter));
                        break;
                }
                // Picks the cutting price per length unit in the same way; it must stay aligned
                // with the cost switch above so the two columns use the same unit.
                switch (_settingsLocalization.MeasurementType)
                {
                    case (MeasurementTypes.InchesDecimal):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerInch, delimeter));
                        break;
                    case (MeasurementTypes.FeetBase32):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerFoot, delimeter));
                        break;
                    case (MeasurementTypes.InchesBase32):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerInch, delimeter));
                        break;
                    case (MeasurementTypes.FeetDecimal):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerFoot, delimeter));
                        break;
                    case (MeasurementTypes.Millimeters):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerMeter, delimeter));
                        break;
                    case (MeasurementTypes.Generic):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerUnit, delimeter));
                        break;
                    case (MeasurementTypes.Centimeters):
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerMeter, delimeter));
                        break;
                    default:
                        materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerMillimeter, delimeter));
                        break;
                }
                // The per-sheet and per-cut charges, costs and prices do not depend on a unit, so
                // they are written directly in header order.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingChargePerSheet, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerSheet, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerSheet, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingChargePerCut, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingCostPerCut, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.CuttingPricePerCut, delimeter));

                // Sub-sheets are joined with these separators inside one cell, so the file keeps a
                // single column for them however many there are.
                const string groupSeparator = "/*/";
                var itemSeparator = "|";

                // Each sub-sheet becomes "length|width|quantity" and sub-sheets are joined with
                // "/*/", as the sheet import reads them. For example, 1200 by 600 with quantity 2
                // and 800 by 400 with quantity 5 give 1200|600|2/*/800|400|5. Length and width
                // use the invariant culture, so decimals always use a dot whatever the locale.
                var subSheets = string.Join(groupSeparator, sheetMaterial.SubSheets.Select(c => string.Join(itemSeparator,
                             new[]
                                 {c.Length.ToString( CultureInfo.InvariantCulture), c.Width.ToString( CultureInfo.InvariantCulture),   c.Quantity.ToString( ) } ) ) );

                // With no sub-sheets, string.Join yields an empty string and the cell holds only
                // the quotes.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, subSheets, delimeter));
   


                // The flag comes before the blade thickness it controls, matching the header
                // order.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.OverrideBladeThickness, delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, ConvertBaseMeasureToString(sheetMaterial.BladeThickness, quote), delimeter));
                // The four trims follow the header order top, left, bottom, right.
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, ConvertBaseMeasureToString(sheetMaterial.SheetTrimTop, quote), delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, ConvertBaseMeasureToString(sheetMaterial.SheetTrimLeft, quote), delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, ConvertBaseMeasureToString(sheetMaterial.SheetTrimBottom, quote), delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, ConvertBaseMeasureToString(sheetMaterial.SheetTrimRight, quote), delimeter));
                materialBuilder.Append(string.Format("{0}{1}{0}{2}", quote, sheetMaterial.ExcludeTrimFromCuttingPrice, delimeter));
                // Last cell of the row, written without a delimiter to match the header's final
                // column.
                materialBuilder.Append(string.Format("{0}{1}{0}", quote, sheetMaterial.OverrideGlobalSheetTrim));

                // AppendLine ends each row with Environment.NewLine.
                builder.AppendLine(materialBuilder.ToString());
            }

            // The file is written only once, after every row has been built; if building a row
            // throws, nothing is written.
            _textFileWriter.Write(path, builder.ToString());

        }

        /// <summary>
        /// Converts a base measurement to text and escapes it for a quoted cell.
        /// </summary>
        private string ConvertBaseMeasureToString( double measurement, string quote )
        {
            var result = _convertText.ConvertBaseMeasureToString( measurement );
            // When quoting is off (empty or blank quote), the text is returned as it is. Otherwise
            // each quote is doubled, the usual CSV escape: with a double-quote character, text
            // 18"x2 becomes 18""x2.
            return string.IsNullOrEmpty(quote.Trim()) ? result : result.Replace(quote, quote + quote);
        }
    }
}
