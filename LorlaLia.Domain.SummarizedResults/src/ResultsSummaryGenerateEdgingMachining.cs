/*
 * Builds the machining-charge lines of a results summary for edging. Generate gets per-material
 * edging totals for the processed job, looks up each material by UID, and turns each material that
 * has a machining charge into one summary item. GetResultsSummaryItem sets the item's name and
 * then picks price, cost, quantity and unit label from the configured measurement type, handing
 * the feet and inch cases to two helpers. The whole summaries object is passed down, and each
 * branch reads the length again by material UID.
 */
using System;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.SummarizedResults
{
    public class ResultsSummaryGenerateEdgingMachining : IResultsSummaryGenerateEdgingMachining
    {
        /// <summary>
        /// Looked up by UID for each summarized edging; a UID with no material gives null, and
        /// Generate skips it.
        /// </summary>
        private readonly IMaterials<IEdgingMaterial> materialsEdging;
        private readonly IMeasurementConverter measurementConverter;
        private readonly IResultsSummaryItemFactory resultsSummaryItemFactory;
        private readonly IResultsSummaryItemsFactory resultsSummaryItemsFactory;
        /// <summary>
        /// Source of per-material length totals. Every branch except Generic treats these lengths
        /// as millimetres.
        /// </summary>
        private readonly IResultsSummaryEdgingTotalLengths summaryEdgingTotalLengths;
        /// <summary>
        /// Its MeasurementType is read for every item and chooses the unit branch.
        /// </summary>
        private readonly ISettingsLocalization settingsLocalization;

        public ResultsSummaryGenerateEdgingMachining(IMaterials<IEdgingMaterial> edgingMaterials, IMeasurementConverter measurementConverter, IResultsSummaryItemFactory resultsSummaryItemFactory, IResultsSummaryItemsFactory resultsSummaryItemsFactory, IResultsSummaryEdgingTotalLengths summaryEdgingTotalLengths, ISettingsLocalization settingsLocalization)
        {
            materialsEdging = edgingMaterials;
            this.measurementConverter = measurementConverter;
            this.resultsSummaryItemFactory = resultsSummaryItemFactory;
            this.resultsSummaryItemsFactory = resultsSummaryItemsFactory;
            this.summaryEdgingTotalLengths = summaryEdgingTotalLengths;
            this.settingsLocalization = settingsLocalization;        
        }

        /// <summary>
        /// Returns a new collection on each call. It holds at most one item per entry in
        /// summaries.Edgings, and it is empty when no summarized material resolves or none has
        /// MachiningChargeApply set.
        /// </summary>
        public IResultsSummaryItems Generate(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            var resultsSummaryItems = resultsSummaryItemsFactory.Create();

            var summaries = summaryEdgingTotalLengths.GetEdgingTotalLengths(processedJobResultsHolder);
           
            foreach (var edgingLengthSummary in summaries.Edgings)
            {
                var edgingMaterial = materialsEdging.GetMaterialByUID(edgingLengthSummary.MaterialUid);

                // A material whose lookup gives null, or one without a machining charge, produces
                // no line at all rather than a zero-priced line.
                if (edgingMaterial == null || !edgingMaterial.MachiningChargeApply)
                    continue;

                // The summaries object and the UID are passed instead of the current entry, so the
                // length is fetched again through Get(materialUid).
                var summaryItem = GetResultsSummaryItem(edgingMaterial, summaries, edgingLengthSummary.MaterialUid);
                resultsSummaryItems.Add(summaryItem);
            }

            return resultsSummaryItems;
        }

        /// <summary>
        /// Lengths from the summaries are in millimetres, except under Generic where the raw length
        /// is taken as a count.
        /// </summary>
        private IResultsSummaryItem GetResultsSummaryItem(IEdgingMaterial material, IEdgingLengthSummaries edgingTotalLengths,  string materialUid)
        {
            var resultsSummaryItem = resultsSummaryItemFactory.Create();

            // Name and ImportCode both get the localized prefix and a space, so neither equals the
            // material's own name or code.
            resultsSummaryItem.Name = Resources.EdgingChargeFor + " " + material.Name;
            resultsSummaryItem.ImportCode = Resources.EdgingChargeFor + " " + material.ImportCode;
            resultsSummaryItem.ItemType = ResultSummaryItemType.MachineEdgingCharge;

            // There is no default branch, so an unlisted measurement type returns the item with
            // only name, import code and type set, and pricing stays as the factory created it.
            switch (settingsLocalization.MeasurementType)
            {
                case MeasurementTypes.InchesDecimal:
                    SetEdgingPricingPerInch(material, edgingTotalLengths, materialUid, resultsSummaryItem);
                    break;

                // Inches in 32nds are priced per inch like decimal inches.
                case MeasurementTypes.InchesBase32:
                    SetEdgingPricingPerInch(material, edgingTotalLengths, materialUid, resultsSummaryItem); 
                    break;

                case MeasurementTypes.Millimeters:
                    resultsSummaryItem.PricePerUnit = material.MachiningPricePerMeter;
                    resultsSummaryItem.CostPerUnit = material.MachiningCostPerMeter;
                    // The metre value is rounded as a double before the decimal cast: 1234.56789
                    // mm gives 1.23456789 m, which becomes 1.2346 units.
                    resultsSummaryItem.NumberUnits = (decimal)Math.Round(measurementConverter.MillimeterToMeter(edgingTotalLengths.Get(materialUid).Length), 4);
                    resultsSummaryItem.UnitDescriptions = Resources.PerMeter;
                    break;

                // Centimetres are treated exactly like millimetres: priced per metre with millimetres
                // converted to metres, e.g. 2500 mm gives 2.5 units.
                case MeasurementTypes.Centimeters:
                    resultsSummaryItem.PricePerUnit = material.MachiningPricePerMeter;
                    resultsSummaryItem.CostPerUnit = material.MachiningCostPerMeter;
                    resultsSummaryItem.NumberUnits = (decimal)Math.Round(measurementConverter.MillimeterToMeter(edgingTotalLengths.Get(materialUid).Length), 4);
                    resultsSummaryItem.UnitDescriptions = Resources.PerMeter;
                    break;
              
                case MeasurementTypes.FeetDecimal:
                     SetEdgingPricingPerFoot(material, edgingTotalLengths, materialUid, resultsSummaryItem);
                    break;
                  
                case MeasurementTypes.FeetBase32:
                    SetEdgingPricingPerFoot(material, edgingTotalLengths, materialUid, resultsSummaryItem);
                    break;

                case MeasurementTypes.Generic:
                    // Generic uses the per-unit price and cost, paired with the raw length rounded
                    // to four places.
                    resultsSummaryItem.PricePerUnit = material.MachiningPricePerUnit;
                    resultsSummaryItem.CostPerUnit = material.MachiningCostPerUnit; 
                    resultsSummaryItem.NumberUnits = (decimal)Math.Round(edgingTotalLengths.Get(materialUid).Length, 4);
                    resultsSummaryItem.UnitDescriptions = Resources.PerUnit;
                    break;
            }

            return resultsSummaryItem;
        }

        /// <summary>
        /// Shared by decimal feet and feet in 32nds; 3048 mm converts to 10 feet before rounding to four
        /// places.
        /// </summary>
        private void SetEdgingPricingPerFoot(IEdgingMaterial material, IEdgingLengthSummaries edgingTotalLengths,  string materialUid, IResultsSummaryItem item)
        {
            item.PricePerUnit = material.MachiningPricePerFoot;
            item.CostPerUnit = material.MachiningCostPerFoot;
            // The converted double is cast to decimal first and then rounded as a decimal, unlike
            // the metre branches, which round the double.
            item.NumberUnits = Math.Round(Convert.ToDecimal(measurementConverter.MillimeterToFoot(edgingTotalLengths.Get(materialUid).Length)),  4);
            item.UnitDescriptions = Resources.PerFoot;
        }

        /// <summary>
        /// Used by both inch types. It mirrors the feet helper with per-inch price, cost and label,
        /// so a converted 12.345678 inches becomes 12.3457 units.
        /// </summary>
        private void SetEdgingPricingPerInch(IEdgingMaterial material, IEdgingLengthSummaries edgingTotalLengths,  string materialUid, IResultsSummaryItem item)
        {
            item.PricePerUnit = material.MachiningPricePerInch;
            item.CostPerUnit = material.MachiningCostPerInch;
            item.NumberUnits =  Math.Round(Convert.ToDecimal(measurementConverter.MillimeterToInch(edgingTotalLengths.Get(materialUid).Length)), 4);
            item.UnitDescriptions = Resources.PerInch;
        }
    }
}
