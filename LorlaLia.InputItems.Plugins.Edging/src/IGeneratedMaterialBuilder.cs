/*
 * Contract for turning an edging item into generated items.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public interface IGeneratedMaterialBuilder
    {
        IGeneratedItems Build(EdgingInputItem edgingInputItem);
    }
}
