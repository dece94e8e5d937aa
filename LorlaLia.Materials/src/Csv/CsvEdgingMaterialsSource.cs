/*
 * Turns the rows of a delimited text source into edging material objects by matching each known
 * field to a header column position and reading that cell from every data row. The shared list of
 * known columns holds each field's current column index as text; it starts with every field
 * unmapped and is filled either from the header row during GetMaterials or by the caller's mapping
 * through the public UpdateColumnIndexes. CreateEdgingMaterial reads only the fields whose index
 * is set, and it picks which price, cost and machining properties to fill from the user's
 * measurement type. Any failure while building rows is rethrown with the line it came from, and
 * the header can be checked beforehand for missing and unrecognised columns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Csv;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Infrastructure.ExtensionMethods;
namespace LorlaLia.Materials.Csv
{
    /// <summary>
    /// Every public method reloads the data source through the loader, so the header and rows
    /// always come from its current contents rather than from a cached copy.
    /// </summary>
    public class CsvEdgingMaterialsSource: IEdgingMaterialsSource
    {
        /// <summary>
        /// Index text for a field with no matching column; DetermineIndexNumber converts it to -1,
        /// which every field read treats as absent.
        /// </summary>
        const string NO_COLUMN = "-1";
        readonly IConvertTextToMeasurement _measurementConverter;
        readonly IColumnsRepository _edgingColumns;
        readonly ICsvDataLoader _csvDataPreviewer;
        readonly IDataSourceImportInputItems _dataSource;
        readonly ISettingsLocalization _settingsLocalization;
        readonly IMaterialFactory<IEdgingMaterial> _edgingMaterialFactory;

        /// <summary>
        /// Mutable mapping state shared by all methods: the names are localized resource strings,
        /// so header matching depends on the current UI language, and each entry's Index is changed
        /// in place by the mapping steps.
        /// </summary>
        readonly List<ICsvColumn> _edgingImportColumns = new List<ICsvColumn> 
                                                                             { 
                                                                                 new CsvColumn(NO_COLUMN, Resources.Name), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.ShortName), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.ImportCode), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.SupplierWebsite), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.Width), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.RollLength), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.Thickness), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.Price), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.PriceMethod + " (" +Resources.PerFullRoll+ "/" +Resources.Per+ ")"), 
                                                                                 new CsvColumn(NO_COLUMN, Resources.DisplayThickness),                                                                           
                                                                                 new CsvColumn(NO_COLUMN, Resources.MachiningChargeApply),
                                                                                 new CsvColumn(NO_COLUMN, Resources.MachiningChargePrice),
                                                                                 new CsvColumn(NO_COLUMN, Resources.ReportTags),
                                                                                 new CsvColumn(NO_COLUMN, Resources.Cost),
                                                                                 new CsvColumn(NO_COLUMN, Resources.MachiningCost),
                                                                                 new CsvColumn(NO_COLUMN, Resources.WasteagePercent),
                                                                                 new CsvColumn(NO_COLUMN, Resources.WastagePerEdging)
                                                                             };

        public CsvEdgingMaterialsSource(IColumnsRepository edgingColumns, IConvertTextToMeasurement convertTextToMeasurement, IMaterialFactory<IEdgingMaterial> edgingMaterialFactory, ICsvDataLoader csvDataPreviewer, IDataSourceImportInputItems dataSource, ISettingsLocalization settingsLocalization)
        {
            _settingsLocalization = settingsLocalization;
            _dataSource = dataSource;
            _measurementConverter = convertTextToMeasurement;
            _csvDataPreviewer = csvDataPreviewer;
            _edgingColumns = edgingColumns;
            _edgingMaterialFactory = edgingMaterialFactory;
        }


        /// <summary>
        /// Returns the header cells as the loader splits them, for the caller to compare against
        /// the known columns or to build a mapping from.
        /// </summary>
        public IEnumerable<string> GetHeaderRowCells()
        {
            var node = _csvDataPreviewer.Load(_dataSource);
            var headerRow = _csvDataPreviewer.GetHeaderRow(node);
            var rowCells = _csvDataPreviewer.GetRowCells(headerRow);
            return rowCells;
        }

        /// <summary>
        /// Loads the source, maps header positions onto the known columns, then builds one material
        /// per data row in file order.
        /// </summary>
        public IEnumerable<IEdgingMaterial> GetMaterials()
        {
            var node = _csvDataPreviewer.Load(_dataSource);

            var rows = _csvDataPreviewer.GetDataRows(node);
            var headerRow = _csvDataPreviewer.GetHeaderRow(node);
            var headerRowCells = _csvDataPreviewer.GetRowCells(headerRow);
            // Copied into a list so the header can be walked more than once by the mapping code.
            var headerRowCellsList = ConvertEnumerable(headerRowCells);

            UpdateColumnIndexes(headerRowCellsList);

            var materials = new List<IEdgingMaterial>();
            int lineNumber = 0;
            try
            {
                foreach (var row in rows)
                {
                    // The header is skipped by comparing against it, so any row equal to the
                    // header row is also never turned into a material.
                    if(row == headerRow) continue;
                    lineNumber++;

                    var csvRowCells = GetRowCells(row);
                    var edgingMaterial = CreateEdgingMaterial(csvRowCells);
                    materials.Add(edgingMaterial);
                }
            }

            catch (Exception ex)
            {
                throw new Exception(Resources.TheFollowingErrorOccuredonLine + " " + (lineNumber+1) + ": " + ex.Message);
            }
            return materials;
        }

        /// <summary>
        /// Hands the shared column list to CsvColumnOrderDeterminer together with the header cells;
        /// the indexes that CreateEdgingMaterial later reads are whatever Index values that list
        /// holds afterwards.
        /// </summary>
        void UpdateColumnIndexes(IEnumerable<string> headerRowCells)
        {
            var csvDataSourceMapping = new CsvColumnOrderDeterminer(_edgingImportColumns);
            csvDataSourceMapping.DetermineColumnIndexes(headerRowCells);
        }

        private List<string> GetRowCells(string data)
        {
            return _csvDataPreviewer.GetRowCells(data).ToList();
        }

        /// <summary>
        /// Copies the cells into a list, so the result can be indexed and enumerated repeatedly
        /// even when the source sequence is lazy.
        /// </summary>
        private List<string> ConvertEnumerable(IEnumerable<string> enumerable)
        {
            var list = new List<string>();
            foreach (var item in enumerable)
            {
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Uses the current culture's number format, so "12.50" passes only where the decimal
        /// separator is a dot; empty or non-numeric text returns false and the caller leaves that
        /// property at its factory default.
        /// </summary>
        private static bool IsNumeric(string text)
        {
            double test;
            return double.TryParse(text, out test);
        }

        /// <summary>
        /// Returns -1 both for a name that is not in the known list and for a known field still
        /// holding NO_COLUMN; otherwise the stored index text is parsed, e.g. Index "7" gives 7.
        /// </summary>
        int DetermineIndexNumber(string memberName)
        {
            if (_edgingImportColumns.All(x => x.Name != memberName))
                return -1;
            return Convert.ToInt32(_edgingImportColumns.First(x => x.Name == memberName).Index);
        }

        /// <summary>
        /// Starts from a fresh factory material and sets only the fields whose column is mapped, so
        /// unmapped fields keep the factory's defaults. A mapped index past the end of this row's
        /// cells throws, and GetMaterials reports that with the line number.
        /// </summary>
        IEdgingMaterial CreateEdgingMaterial(IList<string> stringMaterialData)
        {
            var material = _edgingMaterialFactory.Create();             

            int nameIndex = DetermineIndexNumber(Resources.Name);
            if (nameIndex != -1)
                material.Name = stringMaterialData[nameIndex];

            int shortNameIndex = DetermineIndexNumber(Resources.ShortName);
            if (shortNameIndex != -1)
                material.ShortName = stringMaterialData[shortNameIndex];

            int supplierWebsiteIndex = DetermineIndexNumber(Resources.SupplierWebsite);
            if (supplierWebsiteIndex != -1)
                material.SupplierWebsite = stringMaterialData[supplierWebsiteIndex];

            int importCodeIndex = DetermineIndexNumber(Resources.ImportCode);
            if (importCodeIndex != -1)
                material.ImportCode = stringMaterialData[importCodeIndex];

            int thicknessIndex = DetermineIndexNumber(Resources.Thickness);
            // Thickness, width and roll length go through the measurement converter, which reads
            // the text in the user's measurement units rather than as a plain number.
            if (thicknessIndex != -1)
                material.Thickness = _measurementConverter.Convert(stringMaterialData[thicknessIndex]);

            int widthIndex = DetermineIndexNumber(Resources.Width);
            if (widthIndex != -1)
                material.Width = _measurementConverter.Convert(stringMaterialData[widthIndex]);

            int rollLengthIndex = DetermineIndexNumber(Resources.RollLength);
            if (rollLengthIndex != -1)
                material.RollLength = _measurementConverter.Convert(stringMaterialData[rollLengthIndex]);

            int priceIndex = DetermineIndexNumber(Resources.Price);
            // The price cell must both be mapped and parse as a number; otherwise no price
            // property is written.
            if (priceIndex != -1 && IsNumeric(stringMaterialData[priceIndex]))
            {
                // The measurement type decides which single price property receives the value,
                // e.g. with Millimeters a cell of "3.20" sets PricePerMeter. The switch has no
                // default branch, so a measurement type not listed here leaves every price
                // property unset.
                switch (_settingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        material.PricePerInch = stringMaterialData[priceIndex].ToDecimal();
                        break;

                    case MeasurementTypes.InchesDecimal:
                        material.PricePerInch = stringMaterialData[priceIndex].ToDecimal();
                        break;

                    case MeasurementTypes.Millimeters:
                        material.PricePerMeter = stringMaterialData[priceIndex].ToDecimal();
                        break;

                    case MeasurementTypes.Generic:
                        material.PricePerUnit = stringMaterialData[priceIndex].ToDecimal();
                        break;

                    case MeasurementTypes.Centimeters:
                        material.PricePerMeter = stringMaterialData[priceIndex].ToDecimal();
                        break;

                    case MeasurementTypes.FeetDecimal:
                        material.PricePerFoot = stringMaterialData[priceIndex].ToDecimal();
                        break;

                    case MeasurementTypes.FeetBase32:
                        material.PricePerFoot = stringMaterialData[priceIndex].ToDecimal();
                        break;
                }
            }

            // Same pattern as the price: numeric cells only, one cost property chosen by the
            // measurement type, nothing set for an unlisted type.
            int costIndex = DetermineIndexNumber(Resources.Cost);
            if (costIndex != -1 && IsNumeric(stringMaterialData[costIndex]))
            {
                switch (_settingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        material.CostPerInch = stringMaterialData[costIndex].ToDecimal();

                        break;

                    case MeasurementTypes.InchesDecimal:
                        material.CostPerInch = stringMaterialData[costIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Millimeters:
                        material.CostPerMeter = stringMaterialData[costIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Generic:
                        material.CostPerUnit = stringMaterialData[costIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Centimeters:
                        material.CostPerMeter = stringMaterialData[costIndex].ToDecimal();

                        break;

                    case MeasurementTypes.FeetDecimal:
                        material.CostPerFoot = stringMaterialData[costIndex].ToDecimal();

                        break;

                    case MeasurementTypes.FeetBase32:
                        material.CostPerFoot = stringMaterialData[costIndex].ToDecimal();
                        break;
                }
            }

            int priceMethodIndex = DetermineIndexNumber(Resources.PriceMethod + " (" +Resources.PerFullRoll+ "/" +Resources.Per+ ")");
            // The cell must hold the enum's integer value rather than its name, because the number
            // is cast straight to EdgingPricingMethod.
            if (priceMethodIndex != -1 && IsNumeric(stringMaterialData[priceMethodIndex]))
                material.PriceMethod = (EdgingPricingMethod)stringMaterialData[priceMethodIndex].ToInt32();

            int displayThicknessIndex = DetermineIndexNumber(Resources.DisplayThickness);
            if (displayThicknessIndex != -1)
                material.ThicknessDisplay = stringMaterialData[displayThicknessIndex].ToDouble();

            int machineChargeApplyIndex = DetermineIndexNumber(Resources.MachiningChargeApply);
            // No pre-check here either; how text such as "yes" or "1" is read depends on the
            // ToBoolean extension.
            if (machineChargeApplyIndex != -1)
                material.MachiningChargeApply = stringMaterialData[machineChargeApplyIndex].ToBoolean();


            int machineChargePriceIndex = DetermineIndexNumber(Resources.MachiningChargePrice);
            // Machining charge price follows the same measurement-type rules as the price and cost
            // fields above.
            if (machineChargePriceIndex != -1 && IsNumeric(stringMaterialData[machineChargePriceIndex]))
            {
                switch (_settingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        material.MachiningPricePerInch = stringMaterialData[machineChargePriceIndex].ToDecimal();

                        break;

                    case MeasurementTypes.InchesDecimal:
                        material.MachiningPricePerInch = stringMaterialData[machineChargePriceIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Millimeters:
                        material.MachiningPricePerMeter = stringMaterialData[machineChargePriceIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Generic:
                        material.MachiningPricePerUnit = stringMaterialData[machineChargePriceIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Centimeters:
                        material.MachiningPricePerMeter = stringMaterialData[machineChargePriceIndex].ToDecimal();

                        break;

                    case MeasurementTypes.FeetDecimal:
                        material.MachiningPricePerFoot = stringMaterialData[machineChargePriceIndex].ToDecimal();

                        break;

                    case MeasurementTypes.FeetBase32:
                        material.MachiningPricePerFoot = stringMaterialData[machineChargePriceIndex].ToDecimal();
                        break;
                }
            }

            int machiningCostIndex = DetermineIndexNumber(Resources.MachiningCost);
            // Machining cost follows the same measurement-type rules as the price and cost fields
            // above.
            if (machiningCostIndex != -1 && IsNumeric(stringMaterialData[machiningCostIndex]))
            {
                switch (_settingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesBase32:
                        material.MachiningCostPerInch = stringMaterialData[machiningCostIndex].ToDecimal();

                        break;

                    case MeasurementTypes.InchesDecimal:
                        material.MachiningCostPerInch = stringMaterialData[machiningCostIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Millimeters:
                        material.MachiningCostPerMeter = stringMaterialData[machiningCostIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Generic:
                        material.MachiningCostPerUnit = stringMaterialData[machiningCostIndex].ToDecimal();

                        break;

                    case MeasurementTypes.Centimeters:
                        material.MachiningCostPerMeter = stringMaterialData[machiningCostIndex].ToDecimal();

                        break;

                    case MeasurementTypes.FeetDecimal:
                        material.MachiningCostPerFoot = stringMaterialData[machiningCostIndex].ToDecimal();

                        break;

                    case MeasurementTypes.FeetBase32:
                        material.MachiningCostPerFoot = stringMaterialData[machiningCostIndex].ToDecimal();
                        break;
                }
            }

            int wasteagePercentIndex = DetermineIndexNumber(Resources.WasteagePercent);
            if (wasteagePercentIndex != -1)
                material.WasteagePercent = stringMaterialData[wasteagePercentIndex].ToDouble();

            int wastagePerEdgingIndex = DetermineIndexNumber(Resources.WastagePerEdging);
            if (wastagePerEdgingIndex != -1)
                material.WastagePerEdging = stringMaterialData[wastagePerEdgingIndex].ToDouble();

            int reportTagsIndex = DetermineIndexNumber(Resources.ReportTags);
            // Only leading and trailing single quotes are removed, e.g. "'edge,oak'" becomes
            // "edge,oak"; quotes inside the text are kept.
            if (reportTagsIndex != -1)
                material.ReportTags = stringMaterialData[reportTagsIndex].Trim('\'');
            return material;
        }

        /// <summary>
        /// Delegates to CsvMissingColumnDeterminer with the header cells copied into a list and the
        /// known columns, so the caller can report fields the file lacks before importing.
        /// </summary>
        public IEnumerable<string> DetermineMissingColumns(IEnumerable<string> headerRowCells)
        {
            var determiner = new CsvMissingColumnDeterminer();
            return determiner.DetermineMissingColumns(ConvertEnumerable(headerRowCells), _edgingImportColumns);
        }

        /// <summary>
        /// Counterpart of DetermineMissingColumns, returning header cells that match no known
        /// column.
        /// </summary>
        public IEnumerable<string> DetermineUnrecognizedColumns(IEnumerable<string> headerRowCells)
        {
            var determiner = new CsvUnrecognisedColumnDeterminer();
            return determiner.DetermineUnrecognisedColumns(ConvertEnumerable(headerRowCells), _edgingImportColumns);
        }

        /// <summary>
        /// Applies a user-chosen mapping in which each key is a header cell text and each value is
        /// a known column name. Every position where the header equals the key writes that position
        /// into the named column's Index, and the repository then saves saveData.
        /// </summary>
        public void UpdateColumnIndexes(Dictionary<string, string> columnData, Dictionary<string, string> saveData, IEnumerable<string> headerRowCells)
        {
            foreach (var record in columnData)
            {
                // Rebuilt as a list on each pass so the header can be indexed by position.
                var headerRow = ConvertEnumerable(headerRowCells);

                for (int i = 0; i < headerRow.Count(); i++)
                {
                    // When a header text appears twice, the later position overwrites the earlier,
                    // e.g. a key found at positions 2 and 5 leaves Index "5". First throws
                    // InvalidOperationException if the value names no known column.
                    if(record.Key == headerRow[i])
                    _edgingImportColumns.First(x => x.Name == record.Value).Index = i.ToString(CultureInfo.InvariantCulture);
                }

            }

            // Only saveData is persisted; the in-memory indexes set above apply to this instance's
            // later imports.
            _edgingColumns.Save(saveData);
        }
    }
}
