/*
 * Totals edging length and count per material for a processed job. Each call clears one reused
 * EdgingLengthSummaries, adds every generated edging item, then adds the four edges of every
 * placed panel, and returns that same collection. Callers get the same object on each call, so a
 * later call replaces what an earlier returned result holds.
 */
namespace LorlaLia.Domain.SummarizedResults
{
    using System.Linq;
    using Domain.GeneratedItems.Interfaces;
    using Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using Optimizer.Interfaces;

    public class ResultsSummaryEdgingTotalLengths : IResultsSummaryEdgingTotalLengths
    {
        private readonly EdgingLengthSummaries _edgingLengthSummaries;

        public ResultsSummaryEdgingTotalLengths()
        {
            _edgingLengthSummaries = new EdgingLengthSummaries();
        }

        public IEdgingLengthSummaries GetEdgingTotalLengths(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            // Without this clear, totals from a previous job would add onto the new one, because
            // the collection is kept between calls.
            clearSummaries();
            addGeneratedEdgingItems(processedJobResultsHolder);
            addPanelEdgings(processedJobResultsHolder);
            return _edgingLengthSummaries;
        }

        private void clearSummaries()
        {
            _edgingLengthSummaries.Clear();
        }

        private void addPanelEdgings(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            foreach (var optimizerResultsForMaterial in processedJobResultsHolder.OptimizationsPerMaterial)
            {
                foreach (var optimizedPanel in optimizerResultsForMaterial.PlacedPieces)
                {
                    // Each placed piece is matched back to its generated panel through the linked
                    // input piece's GeneratedPanelUID; pieces with no matching panel item add no
                    // edging.
                    var generatedPanelItem =
                        processedJobResultsHolder.AllGeneratedItems
                            .OfType<IGeneratedPanelItem>()
                            .FirstOrDefault(panelItem => panelItem.UID == optimizedPanel.LinkedOptimizationInputPiece.GeneratedPanelUID);
                    if (generatedPanelItem == null) continue;

                    // Both length edges take the panel Height and both width edges take its Width,
                    // one edge each; for example a 600 high panel with material M on both length
                    // edges adds Length 1200 and Quantity 2 to M.
                    addEdging(generatedPanelItem.EdgeLength1MaterialUid, generatedPanelItem.Height, 1);
                    addEdging(generatedPanelItem.EdgeLength2MaterialUid, generatedPanelItem.Height, 1);
                    addEdging(generatedPanelItem.EdgeWidth1MaterialUid, generatedPanelItem.Width, 1);
                    addEdging(generatedPanelItem.EdgeWidth2MaterialUid, generatedPanelItem.Width, 1);
                }
            }
        }

        private void addGeneratedEdgingItems(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            foreach (var generatedEdgingItem in processedJobResultsHolder.AllGeneratedItems.OfType<IGeneratedEdgingItem>())
            {
                // Generated edging items are added with their own length and quantity, so their
                // total length is length times quantity.
                addEdging(generatedEdgingItem.MaterialUID, generatedEdgingItem.Length, generatedEdgingItem.Quantity);
            }
        }

        private void addEdging(string materialUid, double length, double quantity)
        {
            // Edges whose material UID is empty are skipped, so they create no summary entry.
            if (materialUid == string.Empty) return;
            _edgingLengthSummaries.Add(materialUid, length, quantity);
        }
    }
}
