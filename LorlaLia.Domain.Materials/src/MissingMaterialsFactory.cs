/*
 * Supplies a new, empty group for collecting missing materials on each call.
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
