/*
 * Produces materials of one type, either fresh, copied from an existing one, or based on one; the
 * last overload also gets the current list.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMaterialFactory<TMaterial> where TMaterial:class, IMaterial
    {
        TMaterial CopyExisting(TMaterial original);
        TMaterial CreateNewBasedOffExisting(TMaterial original);
        /// <summary>
        /// The extra list lets an implementation choose a name that none of the given materials
        /// already uses.
        /// </summary>
        TMaterial CreateNewBasedOffExistingWithUniqueName(TMaterial original, IEnumerable<TMaterial> materials);
        TMaterial Create();
    }
}
