/*
 * Declares two hardware plugin seams: one builds generated items from a hardware input item, the
 * other renders it as clipboard text with import ids.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public interface IGeneratedMaterialBuilder
    {
        IGeneratedItems Build(HardwareInputItem hardwareInputItem);
    }

    public interface IHardwareItemClipboardText
    {
        string Create(HardwareInputItem inputItem, int importId, int importParentId);
    }
}
