/*
 * Hands out a new, empty result group for the identifiers to fill.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MissingMaterialsFactory : IMissingMaterialsFactory
    {
        public IReplacementMaterialsGroupAsText Create()
        {
            return new ReplacementMaterialsGroupAsText();
        }
    }
}
