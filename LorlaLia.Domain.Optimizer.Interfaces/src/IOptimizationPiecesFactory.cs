/*
 * Converts a sequence of generated items into the optimizer's input-piece collection, using
 * localization settings supplied by the caller.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizationPiecesFactory
	{
		IOptimizationInputPieces Create(IEnumerable<IGeneratedItem> generatedItems, ISettingsLocalization settings);
	}
}
