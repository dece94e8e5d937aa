/*
 * Smallest hardware selector view model: the chosen material, which callers can also set, and the
 * dialog's result.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces
{
    public interface IHardwareMaterialSelectorViewModel
    {
        IHardwareMaterial SelectedMaterial { get; set; }
        bool DialogResult { get; }
    }
}
