/*
 * Factory for sheet material selector view models, built either from an
 * IReplacementMaterialWrapper or from a current sheet material and piece name.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces
{
    public interface ISheetMaterialSelectorViewDialogFactory
    {
        ISheetMaterialSelectorViewModel Create(IReplacementMaterialWrapper wrapper);
        ISheetMaterialSelectorViewModel Create(ISheetMaterial selectedMaterial, string pieceName);
    }
}
