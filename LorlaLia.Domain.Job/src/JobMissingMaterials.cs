/*
 * Holds no state: the fallback-name update does nothing, and each missing-materials check builds
 * and returns a new ReplacementMaterialsGroupAsText on every call.
 */
using LorlaLia.Domain.Job.Interfaces;
namespace LorlaLia.Domain.Job
{
    public class JobMissingMaterials :
        IJobMissingMaterials
    {
        public JobMissingMaterials()
        {

        }

        /// <summary>
        /// The job is not read or changed, so piece fallback names stay as they were.
        /// </summary>
        public void UpdatePieceMaterialFallBackNames(IJob job)
        {
        }

        public LorlaLia.Domain.Materials.Interfaces.IReplacementMaterialsGroupAsText CheckForMissingMaterials()
        {
            LorlaLia.Domain.Materials.ReplacementMaterialsGroupAsText materialsGroupText = new LorlaLia.Domain.Materials.ReplacementMaterialsGroupAsText();
            return materialsGroupText;
        }

        /// <summary>
        /// The job argument is not read, so this returns the same kind of new group as the
        /// parameterless overload.
        /// </summary>
        public LorlaLia.Domain.Materials.Interfaces.IReplacementMaterialsGroupAsText CheckForMissingMaterials(IJob job)
        {
            LorlaLia.Domain.Materials.ReplacementMaterialsGroupAsText materialsGroupText = new LorlaLia.Domain.Materials.ReplacementMaterialsGroupAsText();
            return materialsGroupText;
        }
    }
}
