/*
 * Turns a job's delivery charge into summary items. Generate always returns a new collection from
 * the items factory, which holds one extra-charge item priced at the delivery charge when that
 * charge is above zero, and nothing otherwise.
 */
namespace LorlaLia.Domain.SummarizedResults
{
    using System;
    using Interfaces;
    using Optimizer.Interfaces;

    public class ResultsSummaryGenerateDelivery : IResultsSummaryGenerateDelivery, IResultsSummaryGenerate
    {
        private readonly IResultsSummaryItemFactory _resultsSummaryItemFactory;
        private readonly IResultsSummaryItemsFactory _resultsSummaryItemsFactory;

        public ResultsSummaryGenerateDelivery(IResultsSummaryItemFactory resultsSummaryItemFactory, IResultsSummaryItemsFactory resultsSummaryItemsFactory)
        {
            _resultsSummaryItemFactory = resultsSummaryItemFactory;
            _resultsSummaryItemsFactory = resultsSummaryItemsFactory;
        }

        public IResultsSummaryItems Generate(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            var ret = _resultsSummaryItemsFactory.Create();

            // A charge of zero or below adds no item, so the summary shows no delivery line in
            // that case.
            if (processedJobResultsHolder.Charges.DeliveryCharge > 0)
            {
                var deliveryChargeItem = _resultsSummaryItemFactory.Create();
                deliveryChargeItem.Name = LorlaLia.Languages.Properties.Resources.DeliveryCharge;
                deliveryChargeItem.ItemType = ResultSummaryItemType.ExtraCharge;
                // The whole charge is one unit, so a delivery charge of 25 becomes one item of 1
                // unit at 25 per unit.
                deliveryChargeItem.NumberUnits = 1;
                deliveryChargeItem.UnitDescriptions = String.Empty;
                deliveryChargeItem.PricePerUnit = processedJobResultsHolder.Charges.DeliveryCharge;
                ret.Add(deliveryChargeItem);
            }

            return ret;
        }
    }
}
