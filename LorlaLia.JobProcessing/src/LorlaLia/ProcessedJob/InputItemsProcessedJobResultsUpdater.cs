/*
 * Rebuilds the layout results stored on each job input item after a job has been optimized. For
 * every item it collects one details entry for each linked panel, across all unique optimized
 * sheets, whose input piece carries that item's UID. It then replaces the item's details with
 * those entries. Only after that does it run the symbol, description and piece layout generators,
 * which all read the freshly replaced details. The layout info, symbol and description are written
 * back onto the item itself.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.ProcessedJob.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.ProcessedJob
{
	public class InputItemsProcessedJobResultsUpdater : IInputItemsProcessedJobResultsUpdater
	{
		private readonly IInputItemsOptimizatiationDetailsSymbolGenerator _inputItemsOptimizatiationDetailsSymbolGenerator;

		private readonly IInputItemsOptimizatiationDetailsDescriptionGenerator _inputItemsOptimizatiationDetailsDescriptionGenerator;

		private readonly IInputItemsOptimizatiationPieceLayoutGenerator _inputItemsOptimizatiationPieceLayoutGenerator;
		
		private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;

	    public InputItemsProcessedJobResultsUpdater(
	        IInputItemsOptimizatiationDetailsSymbolGenerator inputItemsOptimizatiationDetailsSymbolGenerator,
            IInputItemsOptimizatiationDetailsDescriptionGenerator inputItemsOptimizatiationDetailsDescriptionGenerator,
            IInputItemsOptimizatiationPieceLayoutGenerator inputItemsOptimizatiationPieceLayoutGenerator,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory)
		{
			_inputItemsOptimizatiationDetailsSymbolGenerator = inputItemsOptimizatiationDetailsSymbolGenerator;
			_inputItemsOptimizatiationDetailsDescriptionGenerator = inputItemsOptimizatiationDetailsDescriptionGenerator;
			_inputItemsOptimizatiationPieceLayoutGenerator = inputItemsOptimizatiationPieceLayoutGenerator;
			_optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
		}

		public void Update(IEnumerable<IJobInputItem> inputItems, IProcessedJobResultsHolder processedJobResultsHolder)
		{
		    foreach (var inputItem in inputItems)
		    {
		        var optimizationInfos = CreateMultipleOptimizationDetailsForJobInput(processedJobResultsHolder, inputItem).ToList();
                // Reset clears details from any earlier update so the item holds only this run's
                // details.
                inputItem.OptimizationDetails.Reset();
		        inputItem.OptimizationDetails.AddRange(optimizationInfos);

		        // Must follow the AddRange above, because all three generators read
		        // inputItem.OptimizationDetails; fresh screen render settings are created for each
		        // item.
		        var layoutSymbol = _inputItemsOptimizatiationDetailsSymbolGenerator.Generate(inputItem, _optimizationRenderSettingsGeneralFactory.CreateScreenSettings());
                var layoutDescription = _inputItemsOptimizatiationDetailsDescriptionGenerator.Generate(processedJobResultsHolder.UniqueOptimizedSheets, inputItem);
				var layoutPieces = _inputItemsOptimizatiationPieceLayoutGenerator.Generate(processedJobResultsHolder.UniqueOptimizedSheets, inputItem);

				inputItem.LayoutInfo = layoutPieces;

		        inputItem.UpdateLayoutDetails(layoutSymbol, layoutDescription);
		    }
		}

	    /// <summary>
	    /// Matches panels by input item UID, so an item with no linked panels on any sheet gets an
	    /// empty list; the symbol generator then returns an empty string and the piece layout
	    /// generator an empty list.
	    /// </summary>
	    private static IEnumerable<IInputItemOptimizationLayoutDetails> CreateMultipleOptimizationDetailsForJobInput(
	        IProcessedJobResultsHolder processedJobResultsHolder, IJobInputItem jobInputItem)
	    {
	        var optimizationDetailsForInput = new List<InputItemOptimizationLayoutDetails>();
	        foreach (var uniqueOptimizedSheet in processedJobResultsHolder.UniqueOptimizedSheets)
	        {
	            var linkedOptimizationInputPiecesFromLayout =
	                uniqueOptimizedSheet.AllLinkedPanels.Where(x => x.LinkedOptimizationInputPiece.InputItemUID == jobInputItem.UID);

	            // One entry per matching panel keeps its sheet alongside it, so a sheet holding
	            // three of the item's panels contributes three entries.
	            foreach (var optimizationOptimizedPanel in linkedOptimizationInputPiecesFromLayout)
	            {
	                var optimizationInfo = new InputItemOptimizationLayoutDetails(uniqueOptimizedSheet, optimizationOptimizedPanel);
                    optimizationDetailsForInput.Add(optimizationInfo);
	            }
	        }
	        return optimizationDetailsForInput;
	    }
	}
}
