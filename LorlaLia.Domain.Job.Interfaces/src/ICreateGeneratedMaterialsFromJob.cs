/*
 * Builds an IGeneratedItems collection from a job in a single call.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface ICreateGeneratedMaterialsFromJob
    {
        IGeneratedItems CreateGeneratedMaterials(IJob job);
    }
}
