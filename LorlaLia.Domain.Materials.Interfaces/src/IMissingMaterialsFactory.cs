/*
 * Single creation point for an empty-or-new IReplacementMaterialsGroupAsText.
 */
namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMissingMaterialsFactory
    {
        IReplacementMaterialsGroupAsText Create();
    }
}
