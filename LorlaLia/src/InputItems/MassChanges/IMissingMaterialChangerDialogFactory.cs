/*
 * Contract that builds the missing-material mass change view model from a replacement group and
 * the missing materials.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;

namespace LorlaLia.InputItems.MassChanges
{
	public interface IMissingMaterialChangerDialogFactory
	{
		MissingMaterialMassChangeViewModel Create (IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText, IMissingMaterialsCollection materialsCollection);
	}
}
