/*
 * Turns each material's optimizer results into priced summary lines for the cut-panel report.
 * Generate looks up the sheet material for each material's layouts, and materials not priced per
 * square meter become one per-sheet line for each distinct sheet size. The remaining materials
 * become one area-based line, whose unit and rate depend on the measurement type in the
 * localization settings. Every area path goes through CalculateSquareMetersUsed, so wastage is
 * added before any conversion to square feet or square inches. Items come from the injected
 * factories, and each finished line is appended to the collection that Generate returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    public class ResultsSummaryGeneratePanelUsage : IResultsSummaryGeneratePanelUsage
    {
        /// <summary>
        /// Source of sheet material records, searched by the material UID carried on the first
        /// optimized layout.
        /// </summary>
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        /// <summary>
        /// Does every unit conversion here: millimeters to meters for areas and prices, and square
        /// meters to square feet or square inches for displayed quantities.
        /// </summary>
        private readonly IMeasurementConverter _measurementConverter;
        /// <summary>
        /// Formats a sheet's length and width as text; that text becomes the key for grouping
        /// per-sheet lines.
        /// </summary>
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        /// <summary>
        /// Its MeasurementType decides which area unit and rate an area-priced material is billed
        /// in.
        /// </summary>
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IResultsSummaryItemFactory _resultsSummaryItemFactory;
        private readonly IResultsSummaryItemsFactory _resultsSummaryItemsFactory;

        public ResultsSummaryGeneratePanelUsage(IMaterials<ISheetMaterial> sheetMaterials, IMeasurementConverter measurementConverter, IResultsSummaryItemFactory resultsSummaryItemFactory, IResultsSummaryItemsFactory resultsSummaryItemsFactory, IConvertMeasurementToText convertMeasurementToText, ISettingsLocalization settingsLocalization)
        {
            _sheetMaterials = sheetMaterials;
            _measurementConverter = measurementConverter;
            _resultsSummaryItemFactory = resultsSummaryItemFactory;
            _resultsSummaryItemsFactory = resultsSummaryItemsFactory;
            _convertMeasurementToText = convertMeasurementToText;
            _settingsLocalization = settingsLocalization;
        }

        /// <summary>
        /// An input with no materials, or where every material is skipped, returns the factory's
        /// empty collection.
        /// </summary>
        public IResultsSummaryItems Generate(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            var results = _resultsSummaryItemsFactory.Create();

            foreach (var optimizerResults in processedJobResultsHolder.OptimizationsPerMaterial)
            {
                // Skipping here also means First() on the next line always has a layout to read.
                if (!optimizerResults.OptimizedUniqueLayouts.Any()) //No layouts found for this material.
                    continue;
                // Only the first layout's material UID is looked up, and the other layouts in this
                // group are not checked.
                var sheetMaterial = _sheetMaterials.GetMaterialByUID(optimizerResults.OptimizedUniqueLayouts.First().Material.MaterialUid);
                if (sheetMaterial == null)
                    continue;
                // Filled with material-level fields that the area-based branch uses; the per-sheet
                // branch builds its own items.
                var item = _resultsSummaryItemFactory.Create();
                item.Name = sheetMaterial.Name;
                item.ImportCode = sheetMaterial.ImportCode;
                item.ApplyTax1 = sheetMaterial.Tax1Apply;
                item.ApplyTax2 = sheetMaterial.Tax2Apply;
                // Every pricing method other than PerSqm is billed by whole sheets, one line per
                // distinct sheet size.
                if (sheetMaterial.PriceMethod != SheetPricingMethod.PerSqm)
                {
                    var perUnitDictionary = new Dictionary<string, IResultsSummaryItem>();
                    foreach (var uniqueLayout in optimizerResults.OptimizedUniqueLayouts)
                    {
                        // Because the key is the formatted text, two layouts whose sizes render to
                        // the same text share one line.
                        var perUnitkey = string.Format(Languages.Properties.Resources.LengthWidthString, _convertMeasurementToText.ConvertBaseMeasureToString(uniqueLayout.Size.Length), _convertMeasurementToText.ConvertBaseMeasureToString(uniqueLayout.Size.Width));
                        //Incompound dictionary test va layout width&height
                        IResultsSummaryItem resultsSummaryItem;
                        // Example: layouts of the same size with 2 and 3 occurrences give one line
                        // with NumberUnits 5 and the sum of both SheetAreaTotal values.
                        if (perUnitDictionary.TryGetValue(perUnitkey, out resultsSummaryItem))
                        {
                            //Intern value kry en incriment met die hoeveelheid wat in hierdie lay-out is.
                            resultsSummaryItem.NumberUnits += uniqueLayout.Occurances;
                            resultsSummaryItem.BaseMeasureNumberUnits += (decimal)uniqueLayout.UsageStatistics.SheetAreaTotal;
                        }
                        else
                        {
                            // The line name puts the material name and the size text on separate
                            // lines.
                            resultsSummaryItem = _resultsSummaryItemFactory.Create(sheetMaterial.Name + Environment.NewLine + perUnitkey);
                            resultsSummaryItem.NumberUnits = uniqueLayout.Occurances;
                            resultsSummaryItem.BaseMeasureNumberUnits = (decimal)uniqueLayout.UsageStatistics.SheetAreaTotal;
                            // Price and cost depend only on sheet size, so they are set once, from
                            // the first layout with this key.
                            resultsSummaryItem.PricePerUnit = CalculatePricePerUnit(uniqueLayout, sheetMaterial);
                            resultsSummaryItem.CostPerUnit = CalculateCostPerUnit(uniqueLayout, sheetMaterial);
                            resultsSummaryItem.UnitDescriptions = Languages.Properties.Resources.PerSheet;
                            resultsSummaryItem.ImportCode = sheetMaterial.ImportCode;
                            resultsSummaryItem.ApplyTax1 = sheetMaterial.Tax1Apply;
                            resultsSummaryItem.ApplyTax2 = sheetMaterial.Tax2Apply;
                            resultsSummaryItem.ItemType = ResultSummaryItemType.Sheet;
                            perUnitDictionary.Add(perUnitkey, resultsSummaryItem);
                        }
                    }
                    //Itereer nou deur die pper lyn element.
                    foreach (var sheetPricingItem in perUnitDictionary.Values)
                    {
                        // Rounding is done once, after all layouts are summed, so the rounding
                        // error does not build up with each addition.
                        sheetPricingItem.NumberUnits = Math.Round(sheetPricingItem.NumberUnits, 4);
                        sheetPricingItem.BaseMeasureNumberUnits = Math.Round(sheetPricingItem.BaseMeasureNumberUnits, 4);
                        results.Add(sheetPricingItem);
                    }
                    // Per-sheet lines take the place of the material-level item, which is not
                    // added for this material.
                    continue;
                }
                // Both inch types share one path, and so do both foot types and both metric types.
                // Generic and any unlisted type fall through to the per square unit rate.
                switch (_settingsLocalization.MeasurementType)
                {
                    case Measurements.Interfaces.MeasurementTypes.InchesDecimal:
                        PopulateSummaryItemBySquareInch(item, sheetMaterial, optimizerResults);
                        break;
                    case Measurements.Interfaces.MeasurementTypes.InchesBase32:
                        PopulateSummaryItemBySquareInch(item, sheetMaterial, optimizerResults);
                        break;
                    case Measurements.Interfaces.MeasurementTypes.FeetDecimal:
                        PopulateSummaryItemBySquareFoot(item, sheetMaterial, optimizerResults);
                        break;
                    case Measurements.Interfaces.MeasurementTypes.FeetBase32:
                        PopulateSummaryItemBySquareFoot(item, sheetMaterial, optimizerResults);
                        break;
                    case Measurements.Interfaces.MeasurementTypes.Millimeters:
                        PopulateSummaryItemByDefaultSquareMeter(item, sheetMaterial, optimizerResults);
                        // The metric helper leaves UnitDescriptions unset, so it is filled in
                        // here. The foot and inch helpers set it themselves.
                        item.UnitDescriptions = Languages.Properties.Resources.PerSquareMeter;
                        break;
                    case Measurements.Interfaces.MeasurementTypes.Centimeters:
                        PopulateSummaryItemByDefaultSquareMeter(item, sheetMaterial, optimizerResults);
                        item.UnitDescriptions = Languages.Properties.Resources.PerSquareMeter;
                        break;
                    case Measurements.Interfaces.MeasurementTypes.Generic:
                        PopulateSummaryItemBySquareIncheSquareFootSquareCentimeter(item, sheetMaterial, optimizerResults);
                        item.UnitDescriptions = Languages.Properties.Resources.PerUnit;
                        break;
                    default:
                        PopulateSummaryItemBySquareIncheSquareFootSquareCentimeter(item, sheetMaterial, optimizerResults);
                        item.UnitDescriptions = Languages.Properties.Resources.PerUnit;
                        break;

                }
                // Set after the switch so every area-priced line is tagged as a sheet, whichever
                // branch ran.
                item.ItemType = ResultSummaryItemType.Sheet;
                results.Add(item);
            }
            return results;
        }

        /// <summary>
        /// Used for Generic and any unlisted measurement type; the area stays in square meters
        /// but is priced with the generic per square unit rate.
        /// </summary>
        private void PopulateSummaryItemBySquareIncheSquareFootSquareCentimeter(IResultsSummaryItem item, ISheetMaterial material, IOptimizerResultsForMaterial optimizerResults)
        {
            // Rate and cost are the material's generic per square unit values, but the quantity is
            // square meters plus wastage, the same figure as BaseMeasureNumberUnits.
            item.PricePerUnit = material.PricePerSquareUnit;
            var areaUsedWasted = CalculateSquareMetersUsed(optimizerResults.UsageStatistics.SheetAreaUsed, material);
            item.NumberUnits = Math.Round((decimal)areaUsedWasted, 4);
            item.CostPerUnit = material.CostPerSquareUnit;
            item.BaseMeasureNumberUnits = Math.Round((decimal)areaUsedWasted, 4);
        }

        /// <summary>
        /// Quantity and BaseMeasureNumberUnits hold the same rounded square-meter figure with
        /// wastage, priced at the material's square-meter rate.
        /// </summary>
        private void PopulateSummaryItemByDefaultSquareMeter(IResultsSummaryItem item, ISheetMaterial material, IOptimizerResultsForMaterial optimizerResults)
        {
            item.PricePerUnit = material.PricePerSquareMeter;
            var areaUsedWasted = CalculateSquareMetersUsed(optimizerResults.UsageStatistics.SheetAreaUsed, material);
            item.NumberUnits = Math.Round((decimal)areaUsedWasted, 4);
            item.CostPerUnit = material.CostPerSquareMeter;
            item.BaseMeasureNumberUnits = Math.Round((decimal)areaUsedWasted, 4);
        }

        /// <summary>
        /// NumberUnits is in square feet for pricing, while BaseMeasureNumberUnits keeps the
        /// square-meter figure. Both include wastage, because it is added before conversion.
        /// </summary>
        private void PopulateSummaryItemBySquareFoot(IResultsSummaryItem item, ISheetMaterial material, IOptimizerResultsForMaterial optimizerResults)
        {
            item.PricePerUnit = material.PricePerSquareFoot;
            var areaUsedWastedSquareFoot = CalculateSquareMetersUsed(optimizerResults.UsageStatistics.SheetAreaUsed, material);
            // The conversion and rounding happen in double, and the result is converted to decimal
            // only afterwards.
            item.NumberUnits = Convert.ToDecimal(Math.Round(_measurementConverter.SquareMeterToSquareFoot(areaUsedWastedSquareFoot), 4));
            item.BaseMeasureNumberUnits = Math.Round((decimal)areaUsedWastedSquareFoot, 4);
            item.CostPerUnit = material.CostPerSquareFoot;
            item.UnitDescriptions = Languages.Properties.Resources.PerSquareFoot;
        }

        /// <summary>
        /// Same pattern as the square-foot path: the quantity is converted to square inches, and
        /// the base figure stays in square meters with wastage.
        /// </summary>
        private void PopulateSummaryItemBySquareInch(IResultsSummaryItem item, ISheetMaterial material, IOptimizerResultsForMaterial optimizerResults)
        {
            item.PricePerUnit = material.PricePerSquareInch;
            var squareMetersUsedWasted = CalculateSquareMetersUsed(optimizerResults.UsageStatistics.SheetAreaUsed, material);
            item.NumberUnits = Convert.ToDecimal(Math.Round(_measurementConverter.SquareMeterToSquareInch(squareMetersUsedWasted), 4));
            item.CostPerUnit = material.CostPerSquareInch;
            item.BaseMeasureNumberUnits = Math.Round((decimal)squareMetersUsedWasted, 4);
            item.UnitDescriptions = Languages.Properties.Resources.PerSquareInch;
        }

        /// <summary>
        /// Takes the optimizer's used area from square millimeters to square meters, converting the
        /// length twice, and adds the wastage percent, for example 10 square meters at 15 percent
        /// gives 11.5; a zero percent returns the area unchanged.
        /// </summary>
        private double CalculateSquareMetersUsed(double squareMillimetersUsed, ISheetMaterial material)
        {
            var squareMetersUsed = _measurementConverter.MillimeterToMeter(_measurementConverter.MillimeterToMeter(squareMillimetersUsed));
            // WasteagePercent is a whole-number percent, for example 15, so it is divided by 100.0
            // to become a fraction of the converted area.
            var wastageInSquareMillimeter = (material.WasteagePercent / 100.0) * squareMetersUsed;
            return squareMetersUsed + wastageInSquareMillimeter;
        }
        #region Helper methods

        /// <summary>
        /// Sheet price depends only on the sheet's area, not on how much of it the layout uses; the
        /// area comes in square millimeters and is priced per square meter.
        /// </summary>
        private decimal CalculatePricePerUnit(IUniqueOptimizedSheet layout, ISheetMaterial material)
        {
            // Uses the decimal converter overload on the sheet's full area. For example, if each
            // call divides by 1000, an area of 2,976,800 becomes 2.9768, and at a rate of 10 the
            // sheet is priced 29.768.
            return material.PricePerSquareMeter * _measurementConverter.MillimeterToMeter(_measurementConverter.MillimeterToMeter((decimal)layout.Size.Area));
        }

        /// <summary>
        /// Same area conversion as the price, but with the material's cost per square meter,
        /// whatever the material's pricing method.
        /// </summary>
        private decimal CalculateCostPerUnit(IUniqueOptimizedSheet layout, ISheetMaterial material)
        {
            return material.CostPerSquareMeter * _measurementConverter.MillimeterToMeter(_measurementConverter.MillimeterToMeter((decimal)layout.Size.Area));
        }
        #endregion
    }
}
