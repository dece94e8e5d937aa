/*
 * Exports sheet materials to a delimited text file. WriteMaterials builds all of the text in one
 * StringBuilder: a marker line, a header row of localized column names, then one row per material.
 * It passes the finished text to the injected file writer in a single call. The CSV settings
 * choose the delimiter and whether fields are wrapped in the quote string. The localization
 * setting picks which per-unit cost and price properties fill the area and cutting columns, while
 * SubValue turns base measurements into display text and AddLines joins the header cells.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Materials.Csv
{
	/// <summary>
	/// Holds no state between calls besides its four injected dependencies, so each WriteMaterials
	/// call produces a complete file text on its own.
	/// </summary>
	public class CsvSheetMaterialsWriter : ISheetMaterialsWriter
	{
		/// <summary>
		/// Turns base-unit measurements into display text; it is used only through SubValue.
		/// </summary>
		private readonly IConvertMeasurementToText _convertMeasurementToText;
		/// <summary>
		/// Supplies MeasurementType, which each material row reads in four switches to choose which
		/// per-unit property is written.
		/// </summary>
		private readonly ISettingsLocalization _settingsLocalization;
		/// <summary>
		/// Receives the finished file text in one call at the end of WriteMaterials.
		/// </summary>
		private readonly ITextFileWriter _textFileWriter;
		/// <summary>
		/// Provides the delimiter, the quote string and the flag for quoting every field.
		/// </summary>
		private readonly ISettingsCsv _settingsCsv;

		public CsvSheetMaterialsWriter(IConvertMeasurementToText convertMeasurementToText, ISettingsLocalization settingsLocalization, ITextFileWriter textFileWriter, ISettingsCsv settingsCsv)
		{
			_settingsCsv = settingsCsv;
			_convertMeasurementToText = convertMeasurementToText;
			_settingsLocalization = settingsLocalization;
			_textFileWriter = textFileWriter;
		}

		/// <summary>
		/// The header and each row are built in the same column order, 26 columns each: Name, the
		/// 24 listed headers, then BladeThickness. Adding or moving a column means changing both
		/// the header list and the row code at matching positions, or values land under the wrong
		/// headers. With no materials, the output holds only the marker line and the header row.
		/// </summary>
		public void WriteMaterials(string path, IEnumerable<ISheetMaterial> materials)
		{
			char quote = string.IsNullOrEmpty(_settingsCsv.QuoteChar) ? '"' : _settingsCsv.QuoteChar[0];

			var data = new StringBuilder();
			var delimeter = _settingsCsv.ExportDelimeterChar;
			// When quoting is off, quoteValues is empty and every field is written bare. When it
			// is on, each field is wrapped in the whole QuoteChar string; with quote " and
			// delimiter , a name Oak becomes "Oak",.
			var quoteValues = _settingsCsv.ExportIncludeQuoteFields ? _settingsCsv.QuoteChar : "";

			data.AppendLine('#' + delimeter);//add an identifier comment for sheets to help identify what type of materials this represents

			var headers = "";
			// Every entry already ends with the delimiter, so AddLines later joins the cells with
			// no separator. Each cutting header joins two resource words with a space.
			var headerList = new List<string>
				{
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.ShortName, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.SupplierWebsite, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.ImportCode, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.Thickness, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.Length, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.Width, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.HasGrain, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.Cost, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.Price, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.TaxApply1, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.TaxApply2, delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.PriceMethod + @" (" + Resources.PerFullSheet + @"," + Resources.Per + @" "
					+ Resources.SQM + @":4)", delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.ReportTags, delimeter),

					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.ChargePerUnit, delimeter),
					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.CostPerUnit, delimeter),
					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.PricePerUnit, delimeter),
					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.ChargePerSheet, delimeter),
					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.CostPerSheet, delimeter),
					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.PricePerSheet, delimeter),
					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.ChargePerCut, delimeter),
					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.CostPerCut, delimeter),
					string.Format("{0}{1}{2}{3}{0}{4}", quoteValues, Resources.Cutting, @" ", Resources.PricePerCut, delimeter),

					string.Format("{0}{1}{0}{2}", quoteValues, Resources.MaterialSubSizes + @":" + Resources.Length + @"," + Resources.Width + @","
					+ Resources.MaxQuantity + @":4)", delimeter),
					string.Format("{0}{1}{0}{2}", quoteValues, Resources.OverrideBladeThickness, delimeter)
				};

			var first = string.Format("{0}{1}{0}{2}", quoteValues, Resources.Name, delimeter);
			var last = string.Format("{0}{1} {0}", quoteValues, Resources.BladeThickness);

			// Name goes first and BladeThickness last. The last cell has no delimiter after it,
			// only a space before its closing quote, and the row code matches this.
			headerList.Insert(0, first);
			headerList.Insert(headerList.Count, last);

			// AddLines starts from the empty headers string, so the result is just the
			// concatenated cells.
			headers = AddLines(headerList, headers);

			var headersSb = data.AppendLine(headers);

			foreach (var material in materials)
			{
				var line = new StringBuilder();
				// string.Format is called without a format provider, so the numeric values below
				// use the current culture's format, and HasGrain prints as True or False.
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.Name, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.ShortName, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.SupplierWebsite, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.ImportCode, delimeter));
				// The thickness, both size measurements and the blade thickness go through
				// SubValue, so they appear as display text with quotes doubled.
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, SubValue(material.Thickness, quoteValues), delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, SubValue(material.Size.Length, quoteValues), delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, SubValue(material.Size.Width, quoteValues), delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.HasGrain, delimeter));
				// The single Cost column is filled from the property that matches the measurement
				// setting. Metric and Meter use square meters, Imperial and Inch square inches,
				// ImperialFoot and Foot square feet, MeterSquared the per-unit value, and any
				// other setting square millimeters. The price switch below follows the same
				// mapping.
				switch (_settingsLocalization.MeasurementType)
				{
					case MeasurementTypes.Metric:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CostPerSquareMeter, delimeter));
						break;
					case MeasurementTypes.Imperial:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CostPerSquareInch, delimeter));
						break;
					case MeasurementTypes.ImperialFoot:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CostPerSquareFoot, delimeter));
						break;
					case MeasurementTypes.Inch:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CostPerSquareInch, delimeter));
						break;
					case MeasurementTypes.Foot:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CostPerSquareFoot, delimeter));
						break;
					case MeasurementTypes.Meter:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CostPerSquareMeter, delimeter));
						break;
					case MeasurementTypes.MeterSquared:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CostPerSquareUnit, delimeter));
						break;
					default:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CostPerSquareMillimeter, delimeter));
						break;
				}
				switch (_settingsLocalization.MeasurementType)
				{
					case MeasurementTypes.Metric:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.PricePerSquareMeter, delimeter));
						break;
					case MeasurementTypes.Imperial:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.PricePerSquareInch, delimeter));
						break;
					case MeasurementTypes.ImperialFoot:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.PricePerSquareFoot, delimeter));
						break;
					case MeasurementTypes.Inch:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.PricePerSquareInch, delimeter));
						break;
					case MeasurementTypes.Foot:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.PricePerSquareFoot, delimeter));
						break;
					case MeasurementTypes.Meter:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.PricePerSquareMeter, delimeter));
						break;
					case MeasurementTypes.MeterSquared:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.PricePerSquareUnit, delimeter));
						break;
					default:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.PricePerSquareMillimeter, delimeter));
						break;
				}
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.Tax1Apply, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.Tax2Apply, delimeter));
				// PriceMethod is written as its integer value, not its name.
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, LorlaLiaConversion.ToInt32(material.PriceMethod), delimeter));
				// The tags are trimmed of surrounding double quotes before they are wrapped in
				// quoteValues. They fill a single column, matching the one tags header.
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.ReportTags.Trim('"'), delimeter));

				// The per-unit-length charge has no unit switch; only the cutting cost and price
				// columns after it change with the setting.
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingChargePerUnitLength, delimeter));

				// Cutting cost and price use the linear form of the same mapping: meters, inches,
				// feet or per unit, and millimeters for any other setting.
				switch (_settingsLocalization.MeasurementType)
				{
					case MeasurementTypes.Metric:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerMeter, delimeter));
						break;
					case MeasurementTypes.Imperial:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerInch, delimeter));
						break;
					case MeasurementTypes.ImperialFoot:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerFoot, delimeter));
						break;
					case MeasurementTypes.Inch:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerInch, delimeter));
						break;
					case MeasurementTypes.Foot:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerFoot, delimeter));
						break;
					case MeasurementTypes.Meter:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerMeter, delimeter));
						break;
					case MeasurementTypes.MeterSquared:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerUnit, delimeter));
						break;
					default:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerMillimeter, delimeter));
						break;
				}
				switch (_settingsLocalization.MeasurementType)
				{
					case MeasurementTypes.Metric:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerMeter, delimeter));
						break;
					case MeasurementTypes.Imperial:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerInch, delimeter));
						break;
					case MeasurementTypes.ImperialFoot:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerFoot, delimeter));
						break;
					case MeasurementTypes.Inch:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerInch, delimeter));
						break;
					case MeasurementTypes.Foot:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerFoot, delimeter));
						break;
					case MeasurementTypes.Meter:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerMeter, delimeter));
						break;
					case MeasurementTypes.MeterSquared:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerUnit, delimeter));
						break;
					default:
						line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerMillimeter, delimeter));
						break;
				}

				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingChargePerSheet, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerSheet, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerSheet, delimeter));

				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingChargePerCut, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingCostPerCut, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.CuttingPricePerCut, delimeter));

				// Sub sheets are packed into one cell. Each is written as length,width,quantity,
				// with lengths as raw base values in invariant culture so the decimal separator is
				// always a dot, and entries are joined by semicolons. For example, sizes 1200x600
				// qty 2 and 800x400 qty 1 give 1200,600,2;800,400,1. A material with no sub sheets
				// gets an empty cell.
				var subSheetData = string.Join(@";",
					((IEnumerable<ISheetSize>)material.SubSheets).Select(
											delegate(ISheetSize sheetSize)
											{
												const string two = @",";
												var one = new []
																								{sheetSize.Length.ToString(CultureInfo.InvariantCulture), 
																								sheetSize.Width.ToString(CultureInfo.InvariantCulture), 
																								sheetSize.Quantity.ToString()
																								};
												return string.Join(two,one);
											}));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, subSheetData, delimeter));
				line.Append(string.Format("{0}{1}{0}{2}", quoteValues, material.OverrideBladeThickness, delimeter));
				// The final cell matches the last header: a space before the closing quote and no
				// trailing delimiter.
				line.Append(string.Format("{0}{1} {0}", quoteValues, SubValue(material.BladeThickness, quoteValues)));

				// AppendLine ends each row with Environment.NewLine.
				data.AppendLine(line.ToString());
			}
			// The writer is called only after every row is built, so an exception while reading a
			// material stops the export before any text is handed over.
			_textFileWriter.Write(path, data.ToString());
		}

		/// <summary>
		/// Formats a base measurement as display text. When a quote string is in use, it doubles
		/// each occurrence of that string inside the text so the quoted field stays intact; with
		/// quote " the text 3" becomes 3"". A quote string of only whitespace counts as none, and
		/// the text is returned unchanged.
		/// </summary>
		private string SubValue(double value, string quotedValues)
		{
			string valueString = _convertMeasurementToText.ConvertBaseMeasureToString(value);
			if (string.IsNullOrEmpty(quotedValues.Trim())) return valueString;
			return valueString.Replace(quotedValues, quotedValues + quotedValues);

		}

		/// <summary>
		/// Appends each cell to headers in order with no separator, relying on the delimiters
		/// already inside the cells. With an empty list, it returns headers unchanged.
		/// </summary>
		private static string AddLines(IEnumerable<string> headerList, string headers)
		{
			foreach (string header in headerList)
			{
				headers += header;
			}
			return headers;
		}
	}
}
