/*
 * Read-only sequences of the sheet and edging materials a processed job uses, plus a Count.
 */
using LorlaLia.Domain.Materials.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IProcessedJobUsedMaterials
	{
		IEnumerable<ISheetMaterial> UsedSheetMaterials { get; }
		IEnumerable<IEdgingMaterial> UsedEdgingMaterials { get; }

		int Count { get; }
	}
}
