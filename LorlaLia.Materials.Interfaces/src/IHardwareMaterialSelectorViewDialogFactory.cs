/*
 * Factory that builds a hardware material selector view model from an IReplacementMaterialWrapper
 * instead of a material and piece name.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces {

    public interface IHardwareMaterialSelectorViewDialogFactory {

        IHardwareMaterialSelectorViewModel Create(IReplacementMaterialWrapper wrapper);

    }
}
