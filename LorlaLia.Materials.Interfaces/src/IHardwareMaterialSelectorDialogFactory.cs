/*
 * Factory that builds a hardware material selector view model from the current material and the
 * piece's name.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces {

    public interface IHardwareMaterialSelectorDialogFactory {

        IHardwareMaterialSelectorViewModel Create(IHardwareMaterial selectedMaterial, string pieceName);

    }
}
