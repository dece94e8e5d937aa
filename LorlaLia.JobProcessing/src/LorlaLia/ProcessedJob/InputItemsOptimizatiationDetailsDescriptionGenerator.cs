/*
 * Turns the optimized sheets recorded in one job input item's optimization details into a single
 * layout description string, handing the one-sheet case to the unique layout count display
 * generator.
 */
using System.Linq;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.ProcessedJob.Interfaces;

namespace LorlaLia.ProcessedJob
{
	public class InputItemsOptimizatiationDetailsDescriptionGenerator : IInputItemsOptimizatiationDetailsDescriptionGenerator
	{
		private readonly IUniqueLayoutCountDisplayGenerator _uniqueLayoutCountDisplayGenerator;

		public InputItemsOptimizatiationDetailsDescriptionGenerator(IUniqueLayoutCountDisplayGenerator uniqueLayoutCountDisplayGenerator)
		{
			_uniqueLayoutCountDisplayGenerator = uniqueLayoutCountDisplayGenerator;
		}

		public string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IJobInputItem jobInputItem)
		{
			if (jobInputItem.OptimizationDetails.UniqueOptimizedSheets.Any() == false) return string.Empty;
			// Two or more distinct sheets collapse to the generic multiple-layouts text, so only a
			// single-sheet item reaches the count display generator below.
			if (jobInputItem.OptimizationDetails.UniqueOptimizedSheets.Count() > 1) return Resources.MultipleLayouts;
            return _uniqueLayoutCountDisplayGenerator.Generate(allUniqueOptimizedSheets, jobInputItem.OptimizationDetails.UniqueOptimizedSheets.First());
		}
	}
}
