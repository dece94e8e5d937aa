/*
 * Produces the piece symbol shown for one job input item. It is empty when the item has no
 * optimization details, and the multiple-layouts text when those details carry more than one
 * distinct symbol index. Otherwise it is that index as a number, or in letter form under the
 * alphabetical render option.
 */
using System.Linq;
using LorlaLia.Core.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.OptimizationRender;
using LorlaLia.ProcessedJob.Interfaces;

namespace LorlaLia.ProcessedJob
{
	public class InputItemsOptimizatiationDetailsSymbolGenerator : IInputItemsOptimizatiationDetailsSymbolGenerator
	{
		public string Generate(
			IJobInputItem jobInputItem,
			IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			if (jobInputItem.OptimizationDetails.Any() == false)
				return string.Empty;

            if (jobInputItem.OptimizationDetails.Select(x => x.OptimizedPanel.SymbolIndex).Distinct().Count() > 1)
                return Resources.MultipleLayouts;
			// Every detail shares one symbol index at this point, so the first one stands for the
			// whole item.
			var symbol = jobInputItem.OptimizationDetails.First().OptimizedPanel.SymbolIndex.ToString();
	
			if (optimizationRenderSettingsGeneral.PieceSymbolOption == DrawingPieceSymbolOption.Alphabetical)
			{
				symbol = SheetPanelSymbolConverter.ConvertNumberToLetter(jobInputItem.OptimizationDetails.First().OptimizedPanel.SymbolIndex);
			}

			return symbol;
		}
	}
}
