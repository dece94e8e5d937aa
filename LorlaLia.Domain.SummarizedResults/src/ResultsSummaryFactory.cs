/*
 * Builds results summaries for a processed job from injected parts. GenerateSummarizedResults
 * makes a new ResultsSummary and appends items from six generators in a fixed order: delivery,
 * panel cutting, panel usage, edging usage, edging machining and hardware. Each generator gets the
 * same job results holder and returns its own item collection, which is copied into the summary.
 * GenerateClearedSummarizedResults gives an empty summary with the same tax adjuster and pricing
 * settings.
 */
namespace LorlaLia.Domain.SummarizedResults
{
    using System;
    using Interfaces;
    using Languages.Properties;
    using Optimizer.Interfaces;

    public class ResultsSummaryFactory : IResultsSummaryFactory
    {
        private readonly IResultsSummaryGenerateHardware _resultsSummaryGenerateHardware;
        private readonly IResultsSummaryGenerateEdgingMachining _resultsSummaryGenerateEdgingMachining;
        private readonly IResultsSummaryGeneratePanelUsage _resultsSummaryGeneratePanelUsage;
        private readonly IResultsSummaryGenerateEdgingUsage _resultsSummaryGenerateEdgingUsage;
        private readonly IResultsSummaryGeneratePanelCutting _resultsSummaryGeneratePanelCutting;
        private readonly IResultsSummaryGenerateDelivery _resultsSummaryGenerateDelivery;
        /// <summary>
        /// The same tax adjuster and settings go into every summary this factory creates, so all of
        /// them share these two objects.
        /// </summary>
        private readonly TaxAdjuster _taxAdjuster;
        private readonly IResultsSummaryPricingSettings _resultsSummaryPricingSettings;

        public ResultsSummaryFactory(IResultsSummaryGenerateHardware resultsSummaryGenerateHardware,
            IResultsSummaryGenerateEdgingMachining resultsSummaryGenerateEdgingMachining,
            IResultsSummaryGeneratePanelUsage resultsSummaryGeneratePanelUsage,
            IResultsSummaryGenerateEdgingUsage resultsSummaryGenerateEdgingUsage,
            IResultsSummaryGeneratePanelCutting resultsSummaryGeneratePanelCutting,
            IResultsSummaryGenerateDelivery resultsSummaryGenerateDelivery,
            TaxAdjuster taxAdjuster,
            IResultsSummaryPricingSettings resultsSummaryPricingSettings)
        {
            _resultsSummaryGenerateHardware = resultsSummaryGenerateHardware;
            _resultsSummaryGenerateEdgingMachining = resultsSummaryGenerateEdgingMachining;
            _resultsSummaryGeneratePanelUsage = resultsSummaryGeneratePanelUsage;
            _resultsSummaryGenerateEdgingUsage = resultsSummaryGenerateEdgingUsage;
            _resultsSummaryGeneratePanelCutting = resultsSummaryGeneratePanelCutting;
            _resultsSummaryGenerateDelivery = resultsSummaryGenerateDelivery;
            _taxAdjuster = taxAdjuster;
            _resultsSummaryPricingSettings = resultsSummaryPricingSettings;
        }

        public IResultsSummary GenerateSummarizedResults(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            try
            {
                // A fresh summary on each call means items from one job never carry into the next.
                var ret = new ResultsSummary(_taxAdjuster, _resultsSummaryPricingSettings);

                // The order of these calls sets the order in which items appear in the summary,
                // with delivery first and hardware last.
                ret.SummaryItems.AddItems(_resultsSummaryGenerateDelivery.Generate(processedJobResultsHolder).GetItems());
                ret.SummaryItems.AddItems(_resultsSummaryGeneratePanelCutting.Generate(processedJobResultsHolder).GetItems());
                ret.SummaryItems.AddItems(_resultsSummaryGeneratePanelUsage.Generate(processedJobResultsHolder).GetItems());
                ret.SummaryItems.AddItems(_resultsSummaryGenerateEdgingUsage.Generate(processedJobResultsHolder).GetItems());
                ret.SummaryItems.AddItems(_resultsSummaryGenerateEdgingMachining.Generate(processedJobResultsHolder).GetItems());
                ret.SummaryItems.AddItems(_resultsSummaryGenerateHardware.Generate(processedJobResultsHolder).GetItems());

                return ret;
            }
            catch (Exception e)
            {
                // Any failure in building or in a generator is rethrown as a plain Exception whose
                // message is the localized summary error text, a newline and the original message.
                throw new Exception(Resources.ErrorGeneratingSummary + Environment.NewLine + e.Message);
            }
        }

        public IResultsSummary GenerateClearedSummarizedResults()
        {
            // Nothing is added here, so the summary's item collection stays empty.
            var ret = new ResultsSummary(_taxAdjuster, _resultsSummaryPricingSettings);
            return ret;
        }
    }
}
