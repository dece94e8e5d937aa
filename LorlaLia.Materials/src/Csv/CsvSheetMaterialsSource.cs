/*
 * Turns a delimited text export of sheet stock into sheet material objects, one per data row, and
 * helps map the file's header cells onto a fixed set of known columns. Each known column is a
 * CsvColumn whose Index string links a header position to that column. RefreshColumnIndexes or
 * UpdateColumnIndexes set that link, and GetColumnIndex reads it back while GetSheetMaterial fills
 * each property. GetMaterials loads the source, skips the header, builds a material per row and
 * turns any failure into one exception that names the row. Prices and costs are stored in per-area
 * or per-length fields chosen by the user's measurement setting.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Csv;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces.Csv;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;

#endregion

namespace LorlaLia.Materials.Csv
{
    /// <summary>
    /// Implements ISheetMaterialsSource. Its state is the injected services plus the column list,
    /// whose Index values change as headers are matched or mapped.
    /// </summary>
    public class CsvSheetMaterialsSource : ISheetMaterialsSource
    {
        /// <summary>
        /// Kept as a string and converted with Convert.ToInt32 wherever it is compared, so every
        /// lookup compares against the integer -1.
        /// </summary>
        private const String IndexNotFound = "-1";

        private readonly IColumnsRepository _sheetColumns;
        private readonly IMaterialFactory<ISheetMaterial> _sheetMaterialFactory;
        private readonly ICsvDataLoader _csvDataPreviewer;
        private readonly IDataSourceImportInputItems _dataSource;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IConvertTextToMeasurement _convertTextToMeasurement;

        /// <summary>
        /// Column names are built from localized resources, so GetSheetMaterial must build the
        /// exact same text (spaces, brackets and pipes included) to find a column. The sub-sizes
        /// name uses "|" with no spaces, while the price-method name uses " | ".
        /// </summary>
        private readonly List<ICsvColumn> _csvColumns = new List<ICsvColumn>
        {
            new CsvColumn(Resources.Name),
            new CsvColumn(Resources.ShortName),
            new CsvColumn(Resources.SupplierWebsite),
            new CsvColumn(Resources.ImportCode),
            new CsvColumn(Resources.Thickness),
            new CsvColumn(Resources.Length),
            new CsvColumn(Resources.Width),
            new CsvColumn(Resources.HasGrain),
            new CsvColumn(Resources.Price),
            new CsvColumn(Resources.TaxApply1),
            new CsvColumn(Resources.TaxApply2),
            new CsvColumn(Resources.PriceMethod + " (" + Resources.PerFullSheet + " | " + Resources.Per + " " + Resources.SQM + ")"),
            new CsvColumn(Resources.ReportTags),
            new CsvColumn(Resources.Cutting + " " + Resources.ChargePerUnit),
            new CsvColumn(Resources.Cutting + " " + Resources.PricePerUnit),
            new CsvColumn(Resources.Cutting + " " + Resources.ChargePerSheet),
            new CsvColumn(Resources.Cutting + " " + Resources.PricePerSheet),
            new CsvColumn(Resources.Cutting + " " + Resources.ChargePerCut),
            new CsvColumn(Resources.Cutting + " " + Resources.PricePerCut),
            new CsvColumn(Resources.MaterialSubSizes + " (" + Resources.Length + "|" + Resources.Width + "|" + Resources.MaxQuantity + ")"),
            new CsvColumn(Resources.Cost),
            new CsvColumn(Resources.Cutting + " " + Resources.CostPerUnit),
            new CsvColumn(Resources.Cutting + " " + Resources.CostPerSheet),
            new CsvColumn(Resources.Cutting + " " + Resources.CostPerCut),
            new CsvColumn(Resources.OverrideBladeThickness),
            new CsvColumn(Resources.BladeThickness),
            new CsvColumn(Resources.SheetTrimTop),
            new CsvColumn(Resources.SheetTrimLeft),
            new CsvColumn(Resources.SheetTrimBottom),
            new CsvColumn(Resources.SheetTrimRight),
            new CsvColumn(Resources.ExcludeTrimFromCuttingPrice),
            new CsvColumn(Resources.OverrideGlobalSheetTrim),
        };

        /// <summary>
        /// Only stores the dependencies. Nothing is loaded or validated until one of the public
        /// methods runs.
        /// </summary>
        public CsvSheetMaterialsSource(IColumnsRepository sheetColumns, IConvertTextToMeasurement convertTextToMeasurement, IMaterialFactory<ISheetMaterial> sheetMaterialFactory, ICsvDataLoader csvDataPreviewer, IDataSourceImportInputItems dataSource, ISettingsLocalization settingsLocalization)
        {
            _dataSource = dataSource;
            _settingsLocalization = settingsLocalization;
            _convertTextToMeasurement = convertTextToMeasurement;
            _csvDataPreviewer = csvDataPreviewer;
            _sheetColumns = sheetColumns;
            _sheetMaterialFactory = sheetMaterialFactory;
        }

        /// <summary>
        /// Loads the data source again on every call and returns only the split cells of the header
        /// row.
        /// </summary>
        public IEnumerable<String> GetHeaderRowCells()
        {
            var loadedData = _csvDataPreviewer.Load(_dataSource);
            var headerRow = _csvDataPreviewer.GetHeaderRow(loadedData);
            var headerRowCells = _csvDataPreviewer.GetRowCells(headerRow);
            return headerRowCells;
        }

        /// <summary>
        /// Reloads the source, matches the header cells to the known columns, then builds one
        /// material per data row in file order.
        /// </summary>
        public IEnumerable<ISheetMaterial> GetMaterials()
        {
            //Init Values
            var loadedData = _csvDataPreviewer.Load(_dataSource);
            // The data rows and the header row come from the same loaded data, so the header check
            // inside the loop compares rows from one read.
            var dataRows = _csvDataPreviewer.GetDataRows(loadedData);
            var headerRow = _csvDataPreviewer.GetHeaderRow(loadedData);
            var headerRowCells = _csvDataPreviewer.GetRowCells(headerRow);
            // Copied to a list so the header cells are read once before column matching.
            var headerRowCellsList = GetHeaderRowCellsList(headerRowCells);

            //Update index of columns
            RefreshColumnIndexes(headerRowCellsList);

            var materials = new List<ISheetMaterial>();

            var rowNumber = 0;
            try
            {
                foreach (var dataRow in dataRows)
                {
                    // Rows are compared as whole strings, so any data row whose text exactly
                    // equals the header row is skipped and not counted.
                    if (dataRow == headerRow) continue; //skip headr if doubled
                    rowNumber++;
                    List<string> dataRowCellsList = GetDataRowCellsList(dataRow);
                    // An index past the end of a short row, or a bad number or boolean, throws
                    // here. The catch below then reports it.
                    ISheetMaterial sheetMaterial = GetSheetMaterial(dataRowCellsList);
                    materials.Add(sheetMaterial);
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that carries only the localized prefix, the line
                // number and the inner message. The original exception type is not passed on.
                throw new Exception(Resources.TheFollowingErrorOccuredonLine + " " + (rowNumber + 1) + ": " + ex.Message);
            }

            return materials;
        }

        /// <summary>
        /// Hands the shared column list and the current header cells to CsvColumnOrderDeterminer,
        /// which works on those same column objects.
        /// </summary>
        private void RefreshColumnIndexes(IEnumerable<string> headerRowCellsList)
        {
            var columnOrderDeterminer = new CsvColumnOrderDeterminer(_csvColumns);
            columnOrderDeterminer.DetermineColumnIndexes(headerRowCellsList);
        }

        /// <summary>
        /// Splits a single row with the loader's own cell splitter, so data cells follow the same
        /// quoting and separator rules as the header.
        /// </summary>
        private List<string> GetDataRowCellsList(string dataRow)
        {
            return _csvDataPreviewer.GetRowCells(dataRow).ToList();
        }

        /// <summary>
        /// Copies the cells into a new list. Callers can index it, and later changes to it do not
        /// touch the source sequence.
        /// </summary>
        private List<string> GetHeaderRowCellsList(IEnumerable<string> headerRowCells)
        {
            var headerRowCellsList = new List<String>();
            foreach (var cell in headerRowCells)
            {
                headerRowCellsList.Add(cell);
            }
            return headerRowCellsList;
        }

        /// <summary>
        /// Double.TryParse uses the current culture, so "12,5" counts as a number under a
        /// comma-decimal culture but not under an invariant one.
        /// </summary>
        private static Boolean DoesStringRepresentADouble(String doubleString)
        {
            Double tryToConvert;
            return Double.TryParse(doubleString, out tryToConvert);
        }

        /// <summary>
        /// Boolean.TryParse accepts only "true" or "false", case-insensitive and with surrounding
        /// white space allowed. "1", "yes" and empty text return false.
        /// </summary>
        private static bool DoesStringRepresentABoolean(String boolString)
        {
            Boolean tryToConvert;
            return Boolean.TryParse(boolString, out tryToConvert);
        }

        /// <summary>
        /// Returns -1 when no known column has exactly this name. Otherwise it returns the first
        /// match's Index string parsed as an integer.
        /// </summary>
        private Int32 GetColumnIndex(String columnName)
        {
            if (_csvColumns.All(p => p.Name != columnName))
                return Convert.ToInt32(IndexNotFound);

            var indexOfHeaders = _csvColumns.First(p => p.Name == columnName);
            return Convert.ToInt32(indexOfHeaders.Index);
        }

        /// <summary>
        /// Starts from a new factory-made material and sets only the properties whose columns are
        /// known, so any column not found leaves the factory default in place. Every column is
        /// looked up again for every row.
        /// </summary>
        private ISheetMaterial GetSheetMaterial(List<String> dataRowCellsList)
        {
            // Text columns are copied as they are, with no trimming or empty check, so an empty
            // cell sets an empty string.
            var sheet = _sheetMaterialFactory.Create();
            var index = GetColumnIndex(Resources.Name);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.Name = dataRowCellsList[index];

             index = GetColumnIndex(Resources.ShortName);
             if (index != Convert.ToInt32(IndexNotFound))
                sheet.ShortName = dataRowCellsList[index];

            index = GetColumnIndex(Resources.SupplierWebsite);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.SupplierWebsite = dataRowCellsList[index];

            index = GetColumnIndex(Resources.ImportCode);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.ImportCode = dataRowCellsList[index];

            // Length-like values go through the measurement converter so they are read in the
            // user's unit. Blade thickness below is read as a plain double instead.
            index = GetColumnIndex(Resources.Thickness);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.Thickness = _convertTextToMeasurement.Convert(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.BladeThickness);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.BladeThickness = LorlaLiaConversion.ToDouble(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.Length);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.Size.SetLength(_convertTextToMeasurement.Convert(dataRowCellsList[index]));

            index = GetColumnIndex(Resources.Width);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.Size.SetWidth(_convertTextToMeasurement.Convert(dataRowCellsList[index]));

            // Guarded by DoesStringRepresentABoolean, so an unreadable cell such as "Y" keeps the
            // factory default instead of failing the row.
            index = GetColumnIndex(Resources.HasGrain);
            if (index != Convert.ToInt32(IndexNotFound) && (DoesStringRepresentABoolean(dataRowCellsList[index])))
                sheet.HasGrain = LorlaLiaConversion.ToBoolean(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.OverrideBladeThickness);
            if (index != Convert.ToInt32(IndexNotFound) && (DoesStringRepresentABoolean(dataRowCellsList[index])))
                sheet.OverrideBladeThickness = LorlaLiaConversion.ToBoolean(dataRowCellsList[index]);

            // The guard only checks that the cell reads as a double. The value is then converted
            // to an integer and cast to SheetPricingMethod.
            index = GetColumnIndex(Resources.PriceMethod + " (" + Resources.PerFullSheet + " | " + Resources.Per + " " + Resources.SQM + ")");
            if (index != Convert.ToInt32(IndexNotFound) && (DoesStringRepresentADouble(dataRowCellsList[index])))
                sheet.PriceMethod = (SheetPricingMethod)LorlaLiaConversion.ToInt32(dataRowCellsList[index]);

            // Cutting properties
            index = GetColumnIndex(Resources.Cutting + " " + Resources.ChargePerUnit);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.CuttingChargePerUnitLength = LorlaLiaConversion.ToBoolean(dataRowCellsList[index]);

            // Unlike the price and cost columns further down, these decimal columns have no guard.
            // Text Convert.ToDecimal cannot parse throws, and the whole import stops with the row
            // number.
            index = GetColumnIndex(Resources.Cutting + " " + Resources.PricePerSheet);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.CuttingPricePerSheet = Convert.ToDecimal(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.Cutting + " " + Resources.CostPerSheet);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.CuttingCostPerSheet = Convert.ToDecimal(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.Cutting + " " + Resources.PricePerCut);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.CuttingPricePerCut = Convert.ToDecimal(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.Cutting + " " + Resources.CostPerCut);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.CuttingCostPerCut = Convert.ToDecimal(dataRowCellsList[index]);

            // Convert.ToBoolean on a string accepts only "true" or "false". Any other text throws
            // a FormatException, which GetMaterials reports as a failing row.
            index = GetColumnIndex(Resources.Cutting + " " + Resources.ChargePerSheet);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.CuttingChargePerSheet = Convert.ToBoolean(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.Cutting + " " + Resources.ChargePerCut);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.CuttingChargePerCut = Convert.ToBoolean(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.TaxApply1);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.Tax1Apply = Convert.ToBoolean(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.TaxApply2);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.Tax2Apply = Convert.ToBoolean(dataRowCellsList[index]);

            index = GetColumnIndex(Resources.ReportTags);
            // Strips single quotes from both ends of the tags cell only. Quotes inside the text
            // stay.
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.ReportTags = dataRowCellsList[index].Trim(new[] {'\''});

            // Sheet Prices
            index = GetColumnIndex(Resources.Price);
            if (index != Convert.ToInt32(IndexNotFound) && (DoesStringRepresentADouble(dataRowCellsList[index])))
            {
                // The bar variants share the field of their base unit. A measurement type not
                // listed here sets no price at all.
                switch (this._settingsLocalization.MeasurementType)
	                {
                    case MeasurementTypes.InchesDecimal:
                    case MeasurementTypes.InchesBase32:
                            sheet.PricePerSquareInch = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Millimeters:
                            sheet.PricePerSquareMeter = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Generic:
                            sheet.PricePerSquareUnit = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Centimeters:
                            sheet.PricePerSquareMeter = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.FeetDecimal:
                    case MeasurementTypes.FeetBase32:
                            sheet.PricePerSquareFoot = Convert.ToDecimal(dataRowCellsList[index]);
                    break;
	                }
            }

            // Follows the same unit mapping as Price, writing to the per-area cost fields instead.
            index = GetColumnIndex(Resources.Cost);
            if (index != Convert.ToInt32(IndexNotFound) && (DoesStringRepresentADouble(dataRowCellsList[index])))
            {
                switch (this._settingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesDecimal:
                    case MeasurementTypes.InchesBase32:
                            sheet.CostPerSquareInch = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Millimeters:
                            sheet.CostPerSquareMeter = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Generic:
                            sheet.CostPerSquareUnit = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Centimeters:
                            sheet.CostPerSquareMeter = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.FeetDecimal:
                    case MeasurementTypes.FeetBase32:
                            sheet.CostPerSquareFoot = Convert.ToDecimal(dataRowCellsList[index]);
                    break;
                }
            }

            // Per Cutting Measurement Prices/Costs
            index = GetColumnIndex(Resources.Cutting + " " + Resources.PricePerUnit);
            if (index != Convert.ToInt32(IndexNotFound) && (DoesStringRepresentADouble(dataRowCellsList[index])))
            {
                switch (this._settingsLocalization.MeasurementType)
	            {
                    case MeasurementTypes.InchesDecimal:
                            sheet.CuttingPricePerInch = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
		            case MeasurementTypes.FeetDecimal:
                            sheet.CuttingPricePerFoot = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.InchesBase32:
                            sheet.CuttingPricePerInch = Convert.ToDecimal(dataRowCellsList[index]);
                        break;
                    case MeasurementTypes.FeetBase32:
                        sheet.CuttingPricePerFoot = Convert.ToDecimal(dataRowCellsList[index]);
                        break;
                    case MeasurementTypes.Millimeters:
                            sheet.CuttingPricePerMeter = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Generic:
                            sheet.CuttingPricePerUnit = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Centimeters:
                            sheet.CuttingPricePerMeter = Convert.ToDecimal(dataRowCellsList[index]);
                    break;
            }
            }

            // Cutting cost per length uses the same mapping as the cutting price above, writing to
            // the cost fields.
            index = GetColumnIndex(Resources.Cutting + " " + Resources.CostPerUnit);
            if (index != Convert.ToInt32(IndexNotFound) && (DoesStringRepresentADouble(dataRowCellsList[index])))
            {
                switch (this._settingsLocalization.MeasurementType)
	            {
                    case MeasurementTypes.InchesDecimal:
                            sheet.CuttingCostPerInch = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
		            case MeasurementTypes.FeetDecimal:
                            sheet.CuttingCostPerFoot = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.InchesBase32:
                            sheet.CuttingCostPerInch = Convert.ToDecimal(dataRowCellsList[index]);
                        break;
                    case MeasurementTypes.FeetBase32:
                        sheet.CuttingCostPerFoot = Convert.ToDecimal(dataRowCellsList[index]);
                        break;
                    case MeasurementTypes.Millimeters:
                            sheet.CuttingCostPerMeter = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Generic:
                            sheet.CuttingCostPerUnit = Convert.ToDecimal(dataRowCellsList[index]);
                            break;
                    case MeasurementTypes.Centimeters:
                            sheet.CuttingCostPerMeter = Convert.ToDecimal(dataRowCellsList[index]);
                    break;
                }
            }

            //Trim
            index = GetColumnIndex(Resources.SheetTrimTop);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.SheetTrimTop = _convertTextToMeasurement.Convert(dataRowCellsList[index]);
            index = GetColumnIndex(Resources.SheetTrimLeft);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.SheetTrimLeft = _convertTextToMeasurement.Convert(dataRowCellsList[index]);
            index = GetColumnIndex(Resources.SheetTrimBottom);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.SheetTrimBottom = _convertTextToMeasurement.Convert(dataRowCellsList[index]);
            index = GetColumnIndex(Resources.SheetTrimRight);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.SheetTrimRight = _convertTextToMeasurement.Convert(dataRowCellsList[index]);
            // These two flags use Convert.ToBoolean without a guard, so an empty or unreadable
            // cell fails the row.
            index = GetColumnIndex(Resources.ExcludeTrimFromCuttingPrice);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.ExcludeTrimFromCuttingPrice = Convert.ToBoolean(dataRowCellsList[index]);
            index = GetColumnIndex(Resources.OverrideGlobalSheetTrim);
            if (index != Convert.ToInt32(IndexNotFound))
                sheet.OverrideGlobalSheetTrim = Convert.ToBoolean(dataRowCellsList[index]);

            //SubSheets
            index = GetColumnIndex(Resources.MaterialSubSizes + " (" + Resources.Length + "|" + Resources.Width + "|" + Resources.MaxQuantity + ")");

            if (index != Convert.ToInt32(IndexNotFound))
            {
                var subsheetRowCellsList = dataRowCellsList[index].Split(new[] {"/*/"}, StringSplitOptions.RemoveEmptyEntries);
                foreach (var subRowCell in subsheetRowCellsList)
                {
                    // Empty parts are also dropped. "2440||1220" becomes two parts, 2440 and 1220,
                    // so every later part moves one place left.
                    var subCellData = subRowCell.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries);
                    // An entry with only one part, or an empty one, is skipped without an error.
                    if (subCellData.Length < 2)
                    {
                        continue;
                    }

                    Double tempDouble;
                    // When TryParse fails it sets tempDouble to 0, so an unreadable length or
                    // width becomes 0 instead of skipping the entry.
                    Double.TryParse(subCellData[0], out tempDouble);
                    var length = tempDouble;
                    Double.TryParse(subCellData[1], out tempDouble);
                    var width = tempDouble;
                    var cost = 0.0;
                    var quan = 0;
                    // A third part, when present, is the max quantity, read through
                    // LorlaLiaConversion.ToInt32; the cost stays 0.0, as for sub-sizes made on the
                    // screen. "1200|600|5" gives length 1200, width 600 and quantity 5. Two parts
                    // leave quantity 0.
                    if (subCellData.Length >= 3)
                    {
                        quan = LorlaLiaConversion.ToInt32(subCellData[2]);
                    }
                
                    // The fifth constructor argument is always null for sub-sizes read from the
                    // file.
                    var subSheet = new SheetSize(length, width, cost, quan, null);
                    sheet.SubSheets.Add(subSheet);
                }
            }
            
            return sheet;
        }

        /// <summary>
        /// Copies the given header cells and compares them against the known columns to list the
        /// expected columns the file does not have.
        /// </summary>
        public IEnumerable<string> DetermineMissingColumns(IEnumerable<string> headerRowCells)
        {
            var missingColumnDeterminer = new CsvMissingColumnDeterminer();
            return missingColumnDeterminer.DetermineMissingColumns(GetHeaderRowCellsList(headerRowCells), _csvColumns);
        }

        /// <summary>
        /// The reverse check: it lists header cells that match no known column name.
        /// </summary>
        public IEnumerable<string> DetermineUnrecognizedColumns(IEnumerable<string> headerRowCells)
        {
            var unrecognisedHeaderRowCells = new CsvUnrecognisedColumnDeterminer();
            return unrecognisedHeaderRowCells.DetermineUnrecognisedColumns(GetHeaderRowCellsList(headerRowCells), _csvColumns);
        }

        /// <summary>
        /// columnData maps a header cell's text (key) to a known column name (value). For each
        /// pair, every position whose header text equals the key writes that position into the
        /// named column's Index as an invariant-culture string. With header Board, L, W and the
        /// pair L to Length, the Length column gets Index "1".
        /// </summary>
        public void UpdateColumnIndexes(Dictionary<string, string> columnData, Dictionary<string, string> saveData, IEnumerable<string> headerRowCells)
        {
            foreach (KeyValuePair<String, String> headerRowCell in columnData)
            {
                // The header list is rebuilt for every mapping pair. If the same header text
                // appears twice, the later position overwrites the earlier one.
                List<String> itemsList = GetHeaderRowCellsList(headerRowCells);
                for (int i = 0; i < itemsList.Count(); i++)
                {
                    if (headerRowCell.Key == itemsList[i])
                        _csvColumns.First(p => p.Name == headerRowCell.Value).Index = i.ToString(CultureInfo.InvariantCulture);
                }
            }
            // saveData is saved as given. It does not depend on which pairs in columnData matched
            // a header.
            _sheetColumns.Save(saveData);
        }
    }
}
