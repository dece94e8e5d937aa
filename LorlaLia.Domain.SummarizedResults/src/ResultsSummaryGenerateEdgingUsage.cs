/*
 * Builds the edging usage lines of a results summary. Generate gets per-material edging totals,
 * skips UIDs with no catalogue material, adds a fixed per-edging wastage when the business edition
 * is active, and passes the combined length to GetResultsSummaryItem. That method prices either by
 * full rolls or by unit of measure, depending on the material's PriceMethod, and picks a metre,
 * foot, inch or generic helper from the measurement type. Each unit-measure helper first adds the
 * material's percentage wastage through GetTotalLengthInUnits; the roll path does not.
 */
using System;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    public class ResultsSummaryGenerateEdgingUsage : IResultsSummaryGenerateEdgingUsage
    {
        private readonly IMaterials<IEdgingMaterial> materialsEdging;
        private readonly IMeasurementConverter measurementConverter;
        private readonly IResultsSummaryItemFactory resultsSummaryItemFactory;
        private readonly IResultsSummaryItemsFactory resultsSummaryItemsFactory;
        private readonly IResultsSummaryEdgingTotalLengths summaryEdgingTotalLengths;
        private readonly ISettingsLocalization settingsLocalization;
        /// <summary>
        /// Only IsBusinessEditionActive is read, to decide whether per-edging wastage is added.
        /// </summary>
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

        public ResultsSummaryGenerateEdgingUsage(IMaterials<IEdgingMaterial> edgingMaterials, IMeasurementConverter measurementConverter, IResultsSummaryItemFactory resultsSummaryItemFactory, IResultsSummaryItemsFactory resultsSummaryItemsFactory, IResultsSummaryEdgingTotalLengths summaryEdgingTotalLengths, ISettingsLocalization settingsLocalization, ILorlaLiaEnvironment lorlaLiaEnvironment)        
        {
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            materialsEdging = edgingMaterials;
            this.measurementConverter = measurementConverter;
            this.resultsSummaryItemFactory = resultsSummaryItemFactory;
            this.resultsSummaryItemsFactory = resultsSummaryItemsFactory;
            this.summaryEdgingTotalLengths = summaryEdgingTotalLengths;
            this.settingsLocalization = settingsLocalization;        
        }

        public IResultsSummaryItems Generate(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            var resultsSummaryItems = resultsSummaryItemsFactory.Create();

            var summaries = summaryEdgingTotalLengths.GetEdgingTotalLengths(processedJobResultsHolder);
           
            // Each entry whose material resolves yields exactly one item, including materials with
            // a pricing method that gets no price.
            foreach (var edgingLengthSummary in summaries.Edgings)
            {
                var edgingMaterial = materialsEdging.GetMaterialByUID(edgingLengthSummary.MaterialUid);

                if (edgingMaterial == null)
                    continue;
           
                // Stays zero outside the business edition, so the length then comes straight from
                // the summaries.
                double wastageFromSettings = 0;

                if (lorlaLiaEnvironment.IsBusinessEditionActive)
                {
                    // Quantity times the per-edging allowance, added directly to the summary
                    // length, so WastagePerEdging shares its units. For example, quantity 4 with
                    // an allowance of 25 adds 100 to a length of 2000, giving 2100.
                    wastageFromSettings = summaries.GetQuantity(edgingLengthSummary.MaterialUid) * edgingMaterial.WastagePerEdging;
                }

                var total = summaries.Get(edgingLengthSummary.MaterialUid).Length + wastageFromSettings;

                // The combined length is passed here, and percentage wastage is applied later only
                // under per-unit-measure pricing.
                var summaryItem = GetResultsSummaryItem(edgingMaterial, total);
                resultsSummaryItems.Add(summaryItem);
            }

            return resultsSummaryItems;
        }

        private IResultsSummaryItem GetResultsSummaryItem(IEdgingMaterial material, double totalLength)
        {
            var resultsSummaryItem = resultsSummaryItemFactory.Create();

            resultsSummaryItem.Name = material.Name;
            resultsSummaryItem.ImportCode = material.ImportCode;
            resultsSummaryItem.ItemType = ResultSummaryItemType.Edging;

            var pricingMethod = material.PriceMethod;

            // Any other pricing method returns an item that carries name, import code and type,
            // but this method sets no price, cost or quantity on it.
            if (pricingMethod != EdgingPricingMethod.PerRoll && pricingMethod != EdgingPricingMethod.PerUnitMeasure)
                return resultsSummaryItem;

            if (pricingMethod == EdgingPricingMethod.PerUnitMeasure)
            {
                // There is no default branch, so an unlisted measurement type leaves the pricing
                // fields as the factory created them.
                switch (settingsLocalization.MeasurementType)
                {
                    case MeasurementTypes.InchesDecimal:
                        SetEdgingPricingPerInch(material, totalLength, resultsSummaryItem);
                        break;

                    // Inches in 32nds use per-inch pricing, the same as decimal inches.
                    case MeasurementTypes.InchesBase32:
                        SetEdgingPricingPerInch(material, totalLength, resultsSummaryItem);
                        break;

                    case MeasurementTypes.Millimeters:
                        SetEdgingPricingPerMillimetre(material, totalLength, resultsSummaryItem);
                        break;

                    // Centimetres share the millimetre helper, so they are priced per metre as
                    // well.
                    case MeasurementTypes.Centimeters:
                        SetEdgingPricingPerMillimetre(material, totalLength, resultsSummaryItem);
                        break;

                    case MeasurementTypes.FeetDecimal:
                        SetEdgingPricingPerFoot(material, totalLength, resultsSummaryItem);
                        break;

                    case MeasurementTypes.FeetBase32:
                        SetEdgingPricingPerFoot(material, totalLength, resultsSummaryItem);
                        break;

                    case MeasurementTypes.Generic:
                        SetEdgingPricingPerUnit(material, totalLength, resultsSummaryItem);
                        break;
                }
            }
            else
            {
                resultsSummaryItem.PricePerUnit = material.PricePerFullRoll;
                resultsSummaryItem.CostPerUnit = material.CostPerFullRoll;
                // Rolls are rounded up, and a RollLength of zero or less gives 0 rolls instead of
                // dividing by it. For example, 12000 spread over rolls of 5000 is 2.4, charged as
                // 3. Percentage wastage is not added on this path.
                resultsSummaryItem.NumberUnits = (decimal)Math.Ceiling(material.RollLength <= 0 ? 0 : totalLength / material.RollLength);
                resultsSummaryItem.UnitDescriptions = Resources.PerRoll;
            }

            return resultsSummaryItem;
        }

        /// <summary>
        /// Under Generic the length with percentage wastage is the unit count, not converted from
        /// millimetres.
        /// </summary>
        private void SetEdgingPricingPerUnit(IEdgingMaterial material, double totalLength, IResultsSummaryItem item)
        {
            item.PricePerUnit = material.PricePerUnit;
            item.CostPerUnit = material.CostPerUnit;

            double totalLengthInUnits = GetTotalLengthInUnits(totalLength, material);

            item.NumberUnits = Math.Round(Convert.ToDecimal(totalLengthInUnits), 4);
            item.UnitDescriptions = Resources.PerUnit;
        }

        /// <summary>
        /// Prices per metre: the length plus percentage wastage is converted from millimetres to
        /// metres.
        /// </summary>
        private void SetEdgingPricingPerMillimetre(IEdgingMaterial material, double totalLength, IResultsSummaryItem item)
        {
            item.PricePerUnit = material.PricePerMeter;
            item.CostPerUnit = material.CostPerMeter;
            double totalLengthInUnits = GetTotalLengthInUnits(totalLength, material);
            item.NumberUnits = GetDecimalFromTotalMillimeters(totalLengthInUnits);

            item.UnitDescriptions = Resources.PerMeter;
        }

        private void SetEdgingPricingPerFoot(IEdgingMaterial material, double totalLength, IResultsSummaryItem item)
        {
            item.PricePerUnit = material.PricePerFoot;
            item.CostPerUnit = material.CostPerFoot;
            
            double totalLengthInUnits = GetTotalLengthInUnits(totalLength, material);

            // Converts to feet after the percentage wastage is added, then rounds as a decimal to
            // four places.
            item.NumberUnits = Math.Round(Convert.ToDecimal(measurementConverter.MillimeterToFoot(totalLengthInUnits)), 4);
            item.UnitDescriptions = Resources.PerFoot;
        }

        private void SetEdgingPricingPerInch(IEdgingMaterial material, double totalLength, IResultsSummaryItem item)
        {
            item.PricePerUnit = material.PricePerInch;
            item.CostPerUnit = material.CostPerInch;

            double totalLengthInUnits = GetTotalLengthInUnits(totalLength, material);

            // Same order as the feet helper: add percentage wastage, convert to inches, then round
            // the decimal to four places.
            item.NumberUnits = Math.Round(Convert.ToDecimal(measurementConverter.MillimeterToInch(totalLengthInUnits)), 4);
            item.UnitDescriptions = Resources.PerInch;
        }

        /// <summary>
        /// Rounds the metre value as a double before the decimal cast, so 2310 mm gives 2.31.
        /// </summary>
        private decimal GetDecimalFromTotalMillimeters(double totalMilliemeters)
        {
            return (decimal)Math.Round(measurementConverter.MillimeterToMeter(totalMilliemeters), 4);
        }

        /// <summary>
        /// Adds WasteagePercent / 100 times the length and keeps the input's units. A percentage of
        /// zero returns the length unchanged.
        /// </summary>
        private double GetTotalLengthInUnits(double totalLength, IEdgingMaterial material)
        {
            double wastage = material.WasteagePercent / 100 * totalLength;
            double result = totalLength + wastage;
            return result;
        }
    }
}
