/*
 * Builds ProcessedJobResultsHolder objects that all share the materials group, the unique-sheets
 * factory and the charges object given to this factory once. CreateBlank pairs them with newly
 * constructed generated items and optimizer results. Create passes in the caller's items, results
 * and placement flag. Each holder constructor refreshes the shared charges object from the job, so
 * building any holder updates the charges seen through the holders made before it.
 */
using LorlaLia.Domain.GeneratedItems;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizationResultsHolderFactory : IOptimizationResultsHolderFactory
    {
        /// <summary>
        /// These three are handed unchanged to every holder, so every holder from one factory holds
        /// the same instances.
        /// </summary>
        private readonly IMaterialsGroup _materials;
        private readonly IUniqueOptimizedSheetsFactory _uniqueOptimizedSheetsFactory;
        private readonly IProcessedJobResultsCharges _processedJobResultsCharges;

        public OptimizationResultsHolderFactory(IMaterialsGroup materialsGroup,
                                                IUniqueOptimizedSheetsFactory uniqueOptimizedSheetsFactory,
                                                IProcessedJobResultsCharges processedJobResultsCharges)
        {
            _processedJobResultsCharges = processedJobResultsCharges;
            _materials = materialsGroup;
            _uniqueOptimizedSheetsFactory = uniqueOptimizedSheetsFactory;
        }

        /// <summary>
        /// No placement flag is passed here, so the holder takes its constructor default and
        /// reports AllPiecesWerePlaced as true.
        /// </summary>
        public IProcessedJobResultsHolder CreateBlank()
        {
            var generatedItems = new GeneratedItems.GeneratedItems();
            var optimizerResults = new OptimizerResultsForMaterials();
            return new ProcessedJobResultsHolder(_materials, _uniqueOptimizedSheetsFactory, generatedItems, optimizerResults, _processedJobResultsCharges);
        }

        public IProcessedJobResultsHolder Create(GeneratedItems.Interfaces.IGeneratedItems generatedItems, IOptimizerResultsForMaterials optimizerResultsForMaterials, bool allPiecesWerePlaced)
        {
            return new ProcessedJobResultsHolder(_materials, _uniqueOptimizedSheetsFactory, generatedItems, optimizerResultsForMaterials, _processedJobResultsCharges, allPiecesWerePlaced);
        }
    }
}
