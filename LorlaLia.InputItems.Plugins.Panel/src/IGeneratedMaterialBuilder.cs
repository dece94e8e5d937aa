using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface IGeneratedMaterialBuilder
    {
        IGeneratedItems Build(PanelInputItem panelInputItem);
    }
}
