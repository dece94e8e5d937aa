namespace LorlaLia.Domain.SummarizedResults
    {
    #region using

    using System.Collections.Generic;
    using System.Linq;
    using Interfaces;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Domain.GeneratedItems.Interfaces;
    using Optimizer.Interfaces;

    #endregion

    /// <summary>
    ///     The results summary generate hardware.
    /// </summary>
    public class ResultsSummaryGenerateHardware : IResultsSummaryGenerateHardware
        {
        #region Fields

        /// <summary>
        ///     The _results summary item factory.
        /// </summary>
        private readonly IResultsSummaryItemFactory _resultsSummaryItemFactory;

        /// <summary>
        ///     The _results summary items factory.
        /// </summary>
        private readonly IResultsSummaryItemsFactory _resultsSummaryItemsFactory;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResultsSummaryGenerateHardware" /> class.
        /// </summary>
        /// <param name="resultsSummaryItemFactory">
        ///     The results summary item factory.
        /// </param>
        /// <param name="resultsSummaryItemsFactory">
        ///     The results summary items factory.
        /// </param>
        public ResultsSummaryGenerateHardware(IResultsSummaryItemFactory resultsSummaryItemFactory,
                              IResultsSummaryItemsFactory resultsSummaryItemsFactory)
            {
            _resultsSummaryItemFactory = resultsSummaryItemFactory;
            _resultsSummaryItemsFactory = resultsSummaryItemsFactory;
            }

        #endregion
        #region IResultsSummaryGenerateHardware Members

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
            // One line is produced per material after merging, so the caller never sees several
            // hardware lines for the same material.
            var summaryItems = _resultsSummaryItemsFactory.Create();

            // Items are merged before validity is checked, so ItemIsValid sees each material's
            // combined quantity rather than that of any single source item.
            foreach (IGeneratedHardwareItem job in GetOrganizedGeneratedHardwareItems(processedJobResultsHolder))
                {
                // Merged items that fail validation are left out with no placeholder, and an empty
                // collection is returned when no item passes.
                if (!job.ItemIsValid())
                    continue;

                var summaryItem = CreateSummaryItemForHardware(job);

                summaryItems.Add(summaryItem);
                }


            return summaryItems;
            }

        /// <summary>
        /// Creates the summary item for hardware by processing the generated hardware item model.
        /// </summary>
        /// <param name="generatedHardwareItem">The generated hardware item.</param>
        /// <returns>Returns a fully processed results summary item based on the given generated hardware item.</returns>
        private IResultsSummaryItem CreateSummaryItemForHardware(IGeneratedHardwareItem generatedHardwareItem)
            {
            // The unit description is always the per-unit text, because hardware is priced by
            // count and not by length or sheet.
            var summaryItem = _resultsSummaryItemFactory.Create(
                generatedHardwareItem.Material.Name,
                generatedHardwareItem.Material.ImportCode,
                generatedHardwareItem.PricePerItem,
                generatedHardwareItem.CostPerItem,
                generatedHardwareItem.Quantity,
                ResultSummaryItemType.Hardware,
                Resources.PerUnit);

            return summaryItem;
            }

        /// <summary>
        /// Gets the organized generated hardware items.
        /// </summary>
        /// <param name="processedJobResultsHolder">
        ///     The processed job results holder.
        /// </param>
        /// <returns>
        /// Returns a enumerable of generated hardware items that are organized.
        /// </returns>
        private IEnumerable<IGeneratedHardwareItem> GetOrganizedGeneratedHardwareItems(IProcessedJobResultsHolder processedJobResultsHolder)
            {
            // OfType keeps only hardware items from the mixed generated list, so any other kind of
            // generated item is ignored here.
            var hardwareItems = processedJobResultsHolder.AllGeneratedItems.OfType<IGeneratedHardwareItem>();
            var organizedHardwareItems = new List<IGeneratedHardwareItem>();

            foreach (var item in hardwareItems)
                {
                // Items are grouped by MaterialUID, not by name or import code, so two materials
                // with the same name still get separate lines.
                if (organizedHardwareItems.Any(x => x.MaterialUID == item.MaterialUID))
                    {
                    var groupHardwareItem = organizedHardwareItems.First(x => x.MaterialUID == item.MaterialUID);
                    // For example, three items of one material with quantities 2, 3 and 1 become
                    // one line with quantity 6, carrying the price and cost of the first item
                    // seen.
                    groupHardwareItem.Quantity = groupHardwareItem.Quantity + item.Quantity;
                    }
                else
                    {
                    // The first item of each material is cloned so that the summed quantities go
                    // onto the copy rather than onto the item held in AllGeneratedItems.
                    organizedHardwareItems.Add(item.Clone());
                    }
                }

            // The list keeps the order in which each material first appears.
            return organizedHardwareItems;
            }

        #endregion
        }
    }
