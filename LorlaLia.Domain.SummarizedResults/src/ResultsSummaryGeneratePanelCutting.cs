/*
 * Builds the machine cutting-charge lines of a job's results summary by making one pass over the
 * per-material optimization results. For each result that has layouts, the sheet material is
 * looked up by the first layout's material UID. Up to three summary items are then added,
 * depending on which of the material's per-cut, per-sheet and per-unit-length charge flags are
 * set. The per-length item is priced by one of three private helpers, chosen from the localization
 * measurement type. Each helper sets the price, the cost and a converted cut length on that item.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
    {
    #region using

    using System;
    using System.Linq;
    using Interfaces;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Domain.Optimizer.Interfaces;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.Settings.Interfaces;

    #endregion

    /// <summary>
    ///     Provides a way to generate cutting charges summary items based on the material and the
    ///     optimization results.
    /// </summary>
    public class ResultsSummaryGeneratePanelCutting : IResultsSummaryGeneratePanelCutting
        {
        #region Fields

        /// <summary>
        ///     The _sheet materials.
        /// </summary>
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;

        /// <summary>
        ///     The _measurement converter.
        /// </summary>
        private readonly IMeasurementConverter _measurementConverter;

        /// <summary>
        ///     The _results summary item factory.
        /// </summary>
        private readonly IResultsSummaryItemFactory _resultsSummaryItemFactory;

        /// <summary>
        ///     The _results summary items factory.
        /// </summary>
        private readonly IResultsSummaryItemsFactory _resultsSummaryItemsFactory;

        /// <summary>
        ///     The _settings localization.
        /// </summary>
        private readonly ISettingsLocalization _settingsLocalization;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResultsSummaryGeneratePanelCutting" /> class.
        /// </summary>
        /// <param name="sheetMaterials">
        ///     The sheet materials.
        /// </param>
        /// <param name="measurementConverter">
        ///     The measurement converter.
        /// </param>
        /// <param name="resultsSummaryItemFactory">
        ///     The results summary item factory.
        /// </param>
        /// <param name="resultsSummaryItemsFactory">
        ///     The results summary items factory.
        /// </param>
        /// <param name="settingsLocalization">
        ///     The settings localization.
        /// </param>
        public ResultsSummaryGeneratePanelCutting(
            IMaterials<ISheetMaterial> sheetMaterials,
            IMeasurementConverter measurementConverter,
            IResultsSummaryItemFactory resultsSummaryItemFactory,
            IResultsSummaryItemsFactory resultsSummaryItemsFactory,
            ISettingsLocalization settingsLocalization)
            {
            // The injected dependencies are kept for Generate and its helpers; the summary item
            // factories supply every collection and item this class returns.
            _sheetMaterials = sheetMaterials;
            _measurementConverter = measurementConverter;
            _resultsSummaryItemFactory = resultsSummaryItemFactory;
            _resultsSummaryItemsFactory = resultsSummaryItemsFactory;
            _settingsLocalization = settingsLocalization;
            }

        #endregion

        #region IResultsSummaryGeneratePanelCutting Members

        /// <summary>
        /// Generates the summary items based on the material and optimization results.
        /// </summary>
        /// <param name="processedJobResultsHolder">
        ///     The processed job results holder.
        /// </param>
        /// <returns>
        /// Returns a collection of results summary items.
        /// </returns>
        public IResultsSummaryItems Generate(IProcessedJobResultsHolder processedJobResultsHolder)
            {
            // A new collection is created on each call, so results from earlier calls are never
            // mixed in, and it comes back empty when no result qualifies.
            var summaryItems = _resultsSummaryItemsFactory.Create();

            foreach (var optimizationResult in processedJobResultsHolder.OptimizationsPerMaterial)
                {
                // Results with no layouts are skipped, which also keeps the First() call on the
                // next line from throwing on an empty sequence.
                if (!optimizationResult.OptimizedUniqueLayouts.Any())
                    continue;

                // Only the first layout's material UID is used, so the charges for every layout in
                // this result are based on that one material's settings.
                var sheetMaterial = _sheetMaterials.FirstOrDefault(x => x.UID == optimizationResult.OptimizedUniqueLayouts.First().Material.MaterialUid);

                // When the UID matches no known sheet material, no charge lines are produced for
                // this result and the loop moves on.
                if (sheetMaterial == null)
                    continue;

                // The three charge flags are tested independently rather than as alternatives, so
                // one material can yield a per-cut, a per-sheet and a per-length item, all sharing
                // the same name.
                if (sheetMaterial.CuttingChargePerCut)
                    {
                    var summaryItem = _resultsSummaryItemFactory.Create();
                    summaryItem.Name = Resources.CuttingChargeFor + " " + sheetMaterial.Name;
                    summaryItem.ImportCode = Resources.CuttingChargeFor + " " + sheetMaterial.ImportCode;
                    summaryItem.PricePerUnit = sheetMaterial.CuttingPricePerCut;
                    summaryItem.CostPerUnit = sheetMaterial.CuttingCostPerCut;
                    // The optimizer's cut count is converted to decimal and rounded to four
                    // places; a count of 37 becomes 37 units priced at CuttingPricePerCut.
                    summaryItem.NumberUnits = Math.Round(Convert.ToDecimal(optimizationResult.UsageStatistics.CutCount), 4);
                    summaryItem.ItemType = ResultSummaryItemType.MachineCuttingCharge;
                    summaryItem.UnitDescriptions = Resources.PerCut;

                    summaryItems.Add(summaryItem);
                    }

                // The per-sheet charge is added whether or not a per-cut item was already added
                // for this material.
                if (sheetMaterial.CuttingChargePerSheet)
                    {
                    var summaryItem = _resultsSummaryItemFactory.Create();
                    summaryItem.Name = Resources.CuttingChargeFor + " " + sheetMaterial.Name;
                    summaryItem.ImportCode = Resources.CuttingChargeFor + " " + sheetMaterial.ImportCode;
                    summaryItem.PricePerUnit = sheetMaterial.CuttingPricePerSheet;
                    summaryItem.CostPerUnit = sheetMaterial.CuttingCostPerSheet;
                    // Used sheets is the sum of occurrences across all unique layouts; two layouts
                    // used 3 and 2 times give 5 billable sheets.
                    var usedSheets = optimizationResult.OptimizedUniqueLayouts.Sum(x => x.Occurances);
                    summaryItem.NumberUnits = Math.Round(Convert.ToDecimal(usedSheets), 4);
                    summaryItem.ItemType = ResultSummaryItemType.MachineCuttingCharge;
                    summaryItem.UnitDescriptions = Resources.PerSheet;

                    summaryItems.Add(summaryItem);
                    }

                // When per-length charging is off, this continue skips the braced block below, so
                // the length item is only built for materials that charge by length.
                if (!sheetMaterial.CuttingChargePerUnitLength)
                    continue;

                {
                // Unlike the per-cut and per-sheet items, this item gets no ImportCode here, and
                // none of the helpers sets one.
                var summaryItem = _resultsSummaryItemFactory.Create();
                summaryItem.Name = Resources.CuttingChargeFor + " " + sheetMaterial.Name;

                // Both inch types go to the inch helper and both foot types go to the foot helper.
                // Millimeters and centimeters use the metric helper with a per-meter label, and
                // Generic or any other value uses the metric helper with a per-unit label.
                switch (_settingsLocalization.MeasurementType)
                    {
                    case MeasurementTypes.InchesDecimal:
                        {
                        MeasurementChargesToResultSummaryItem(summaryItem, sheetMaterial, optimizationResult);
                        break;
                        }

                    case MeasurementTypes.InchesBase32:
                        {
                        MeasurementChargesToResultSummaryItem(summaryItem, sheetMaterial, optimizationResult);
                        break;
                        }

                    case MeasurementTypes.FeetDecimal:
                        {
                        FractionMeasurementChargesToResultSummaryItem(summaryItem, sheetMaterial, optimizationResult);
                        break;
                        }

                    case MeasurementTypes.FeetBase32:
                        {
                        FractionMeasurementChargesToResultSummaryItem(summaryItem, sheetMaterial, optimizationResult);
                        break;
                        }

                    case MeasurementTypes.Millimeters:
                        {
                        // The metric helper leaves UnitDescriptions unset, so each metric case
                        // assigns the label after the call. The inch and foot helpers set their
                        // own labels.
                        MetricMeasurementChargesToResultSummaryItem(summaryItem, sheetMaterial, optimizationResult);
                        summaryItem.UnitDescriptions = Resources.PerMeter;
                        break;
                        }

                    case MeasurementTypes.Centimeters:
                        {
                        MetricMeasurementChargesToResultSummaryItem(summaryItem, sheetMaterial, optimizationResult);
                        summaryItem.UnitDescriptions = Resources.PerMeter;
                        break;
                        }

                    case MeasurementTypes.Generic:
                        {
                        MetricMeasurementChargesToResultSummaryItem(summaryItem, sheetMaterial, optimizationResult);
                        // Generic still takes the meter conversion and CuttingPricePerUnit; only
                        // the label differs from the millimeter and centimeter cases.
                        summaryItem.UnitDescriptions = Resources.PerUnit;
                        break;
                        }

                    default:
                        {
                        // Any measurement type not listed above is handled exactly like Generic.
                        MetricMeasurementChargesToResultSummaryItem(summaryItem, sheetMaterial, optimizationResult);
                        summaryItem.UnitDescriptions = Resources.PerUnit;
                        break;
                        }
                    }

                // The length-based item is added once its unit values have been filled in by the
                // chosen branch.
                summaryItems.Add(summaryItem);
                }
                }

            // Items come back in result order, and within each material in per-cut, per-sheet,
            // per-length order.
            return summaryItems;
            }

        /// <summary>
        /// Metrics charges to result summary item.
        /// </summary>
        /// <param name="resultsSummaryItem">
        ///     The results summary item.
        /// </param>
        /// <param name="sheetMaterial">
        ///     The sheet material.
        /// </param>
        /// <param name="optimizedResults">
        ///     The optimized results.
        /// </param>
        private void MetricMeasurementChargesToResultSummaryItem(IResultsSummaryItem resultsSummaryItem, ISheetMaterial sheetMaterial, IOptimizerResultsForMaterial optimizedResults)
            {
            // The metric helper prices the item with the material's per-unit cutting price and
            // cost, ignoring the inch and foot rates.
            resultsSummaryItem.PricePerUnit = sheetMaterial.CuttingPricePerUnit;
            resultsSummaryItem.CostPerUnit = sheetMaterial.CuttingCostPerUnit;
            // The converter's millimeter-to-meter result is rounded to four places before the
            // decimal conversion, so the billed quantity carries at most four decimals.
            resultsSummaryItem.NumberUnits = Convert.ToDecimal(Math.Round(_measurementConverter.MillimeterToMeter(optimizedResults.UsageStatistics.CutLength), 4));
            // BaseMeasureNumberUnits keeps the unconverted cut length rounded to four places; a
            // length of 1234.56789 is stored as 1234.5679.
            resultsSummaryItem.BaseMeasureNumberUnits = Math.Round((decimal)optimizedResults.UsageStatistics.CutLength, 4);
            // The item type is set here as well as in the caller's other branches, so every
            // cutting-charge line shares MachineCuttingCharge.
            resultsSummaryItem.ItemType = ResultSummaryItemType.MachineCuttingCharge;
            }

        /// <summary>
        /// Measurements charges to result summary item.
        /// </summary>
        /// <param name="resultsSummaryItem">
        ///     The results summary item.
        /// </param>
        /// <param name="sheetMaterial">
        ///     The sheet material.
        /// </param>
        /// <param name="optimizedResults">
        ///     The optimized results.
        /// </param>
        private void MeasurementChargesToResultSummaryItem(IResultsSummaryItem resultsSummaryItem, ISheetMaterial sheetMaterial, IOptimizerResultsForMaterial optimizedResults)
            {
            // The inch helper uses the per-inch price and cost, and it sets its own PerInch label
            // because both inch measurement types share it.
            resultsSummaryItem.PricePerUnit = sheetMaterial.CuttingPricePerInch;
            resultsSummaryItem.CostPerUnit = sheetMaterial.CuttingCostPerInch;
            // Rounding happens before the decimal conversion, in the same way as the metric
            // helper, but here on the converter's millimeter-to-inch result.
            resultsSummaryItem.NumberUnits = Convert.ToDecimal(Math.Round(_measurementConverter.MillimeterToInch(optimizedResults.UsageStatistics.CutLength), 4));
            // The base quantity is the same unconverted cut length in every helper, so it stays
            // comparable whichever display unit is chosen.
            resultsSummaryItem.BaseMeasureNumberUnits = Math.Round((decimal)optimizedResults.UsageStatistics.CutLength, 4);
            resultsSummaryItem.ItemType = ResultSummaryItemType.MachineCuttingCharge;
            resultsSummaryItem.UnitDescriptions = Resources.PerInch;
            }

        /// <summary>
        /// Fractions the measurement charges to result summary item.
        /// </summary>
        /// <param name="resultsSummaryItem">
        ///     The results summary item.
        /// </param>
        /// <param name="sheetMaterial">
        ///     The sheet material.
        /// </param>
        /// <param name="optimizedResults">
        ///     The optimized results.
        /// </param>
        private void FractionMeasurementChargesToResultSummaryItem(IResultsSummaryItem resultsSummaryItem, ISheetMaterial sheetMaterial, IOptimizerResultsForMaterial optimizedResults)
            {
            // The foot helper uses the per-foot price and cost and is shared by the decimal and
            // base-32 feet settings.
            resultsSummaryItem.PricePerUnit = sheetMaterial.CuttingPricePerFoot;
            resultsSummaryItem.CostPerUnit = sheetMaterial.CuttingCostPerFoot;
            // The cut length goes through the converter's millimeter-to-foot method and is rounded
            // to four places before the decimal conversion.
            resultsSummaryItem.NumberUnits = Convert.ToDecimal(Math.Round(_measurementConverter.MillimeterToFoot(optimizedResults.UsageStatistics.CutLength), 4));
            resultsSummaryItem.BaseMeasureNumberUnits = Math.Round((decimal)optimizedResults.UsageStatistics.CutLength, 4);
            resultsSummaryItem.ItemType = ResultSummaryItemType.MachineCuttingCharge;
            // The PerFoot label is set inside the helper, so the two feet cases in the switch need
            // no further assignment.
            resultsSummaryItem.UnitDescriptions = Resources.PerFoot;
            }

        #endregion
        }
    }
