/*
 * Turns one generated panel item into a single optimizer input piece, given a rotation option.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer.Interfaces
{
	public interface IOptimizationInputPieceFactory
	{
		/// <summary>
		/// Takes one edging material for each edge: Length1, Length2, Width1 and Width2.
		/// </summary>
		IOptimizationInputPiece Create(
			CanRotateOptions canRotateOptions,
			IGeneratedPanelItem generatedPanelItem,
			IEdgingMaterial edgingMaterialLength1,
			IEdgingMaterial edgingMaterialLength2,
			IEdgingMaterial edgingMaterialWidth1,
			IEdgingMaterial edgingMaterialWidth2
			);
	}
}
