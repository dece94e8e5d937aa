/*
 * Declares one parameterless check that implementing jobs expose.
 */
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobMissingMaterials
    {
        /// <summary>
        /// Takes no arguments, so implementers must check their own state.
        /// </summary>
        IReplacementMaterialsGroupAsText CheckForMissingMaterials();
    }
}
