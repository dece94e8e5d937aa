using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Services
{
    /// <summary>
    /// Gathers the raw materials of every input item the job hands to the optimizer into one list.
    /// </summary>
    public class CreateGeneratedMaterialsFromJob : ICreateGeneratedMaterialsFromJob
    {
        private readonly IGeneratedItemsFactory _generatedItemsFactory;

        public CreateGeneratedMaterialsFromJob(IGeneratedItemsFactory generatedItemsFactory)
        {
            _generatedItemsFactory = generatedItemsFactory;
        }

        public IGeneratedItems CreateGeneratedMaterials(IJob job)
        {
            var generatedItems = _generatedItemsFactory.Create();
            foreach (var inputItem in job.InputItemsToOptimize)
            {
                foreach (var generatedItem in inputItem.CreateRawMaterialsList())
                {
                    generatedItems.Add(generatedItem);
                }
            }

            return generatedItems;
        }
    }
}
