/*
 * Factory for edging material selector view models. One overload starts from a current material
 * and piece name, the other from an IReplacementMaterialWrapper, and both take the edging
 * materials to choose from.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces
{
    public interface IEdgingMaterialSelectorViewDialogFactory
    {
        IEdgingMaterialSelectorViewModel Create(IEdgingMaterial selectedMaterial, string pieceName, IEnumerable<IEdgingMaterial> edgingMaterials);
        IEdgingMaterialSelectorViewModel Create(IReplacementMaterialWrapper wrapper, IEnumerable<IEdgingMaterial> edgingMaterials);
    }
}
