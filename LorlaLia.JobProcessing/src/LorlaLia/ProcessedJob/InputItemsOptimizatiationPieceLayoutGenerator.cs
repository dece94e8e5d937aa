/*
 * Lists each distinct pair of layout name and piece symbol across one job input item's
 * optimization details, so an item spread over several sheets or symbols can show all of them.
 * Screen render settings are fetched once per call and decide whether symbols stay numeric or are
 * converted to letters. Layout names come from the unique layout count display generator, which is
 * given every unique sheet of the job.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Core.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.ProcessedJob.Interfaces;

namespace LorlaLia.ProcessedJob
{
	public class InputItemsOptimizatiationPieceLayoutGenerator : IInputItemsOptimizatiationPieceLayoutGenerator
	{
		private readonly IUniqueLayoutCountDisplayGenerator _uniqueLayoutCountDisplayGenerator;

		private readonly OptimizationRenderSettingsGeneralFactory _optimizationRenderSettingsGeneralFactory;

	    public InputItemsOptimizatiationPieceLayoutGenerator(
	        IUniqueLayoutCountDisplayGenerator uniqueLayoutCountDisplayGenerator,
	        OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory)
		{
			_uniqueLayoutCountDisplayGenerator = uniqueLayoutCountDisplayGenerator;
			_optimizationRenderSettingsGeneralFactory = optimizationRenderSettingsGeneralFactory;
		}

		public IEnumerable<IPieceLayoutInfo> Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IJobInputItem jobInputItem)
		{
			var optimizationRenderSettingsGeneral = _optimizationRenderSettingsGeneralFactory.CreateScreenSettings();

			var optimizationPieceLayout = new List<IPieceLayoutInfo>();
				
			// An item with no optimization details gets an empty list rather than null.
			if (jobInputItem.OptimizationDetails.Any() == false) return new List<IPieceLayoutInfo>();

			foreach (var optimizationDetail in jobInputItem.OptimizationDetails)
				{
					var uniqueLayoutCountDisplay = _uniqueLayoutCountDisplayGenerator.Generate(allUniqueOptimizedSheets,
						optimizationDetail.UniqueOptimizedSheet);

					var symbol = optimizationDetail.OptimizedPanel.SymbolIndex.ToString();
					if (optimizationRenderSettingsGeneral.PieceSymbolOption == DrawingPieceSymbolOption.Alphabetical)
					{
						symbol = SheetPanelSymbolConverter.ConvertNumberToLetter(optimizationDetail.OptimizedPanel.SymbolIndex);
					}

					// Entries are skipped when both name and symbol already exist, so details
					// (sheet A, 1), (sheet A, 1), (sheet B, 1) give two entries.
					if (optimizationPieceLayout.Any(x => x.LayoutName == uniqueLayoutCountDisplay && x.Symbol == symbol) == false)
					{
						optimizationPieceLayout.Add(new PieceLayoutInfo(uniqueLayoutCountDisplay, symbol));
					}
				}
				return optimizationPieceLayout.Distinct();
		}
	}
}
