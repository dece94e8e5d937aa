/*
 * Optimizes generated items one material at a time and packs the per-material results into a job
 * results holder. OptimizeInputPieces first asks the pieces factory to build the optimization
 * input from the generated items and localization settings. It then walks the material UIDs in
 * that input, optimizing only those found in the sheet material list and recording whether any
 * were missing. Each per-material result goes into one shared OptimizerResultsForMaterials. That
 * collection and a flag derived from the missing-material check and the placement outcome are
 * handed to the results holder factory.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedItems.Interfaces;
    using Interfaces;
    using LorlaLia.Optimize.Interfaces;

    /// <summary>
    /// Has no mutable state of its own, so one call does not affect the next; all work goes through
    /// the injected collaborators.
    /// </summary>
    public class OptimizeGeneratedItems : IOptimizeGeneratedItems
    {
        private readonly IOptimizationPiecesFactory m_optimizationPiecesFactory;
        private readonly IOptimizationResultsHolderFactory m_optimizationResultsHolderFactory;
        private readonly IOptimizationResultsForMaterial m_optimizationResultsForMaterial;
        private readonly IMaterials<ISheetMaterial> m_sheetMaterials;
        private readonly ISettingsLocalization m_settings;

        public OptimizeGeneratedItems(
            IOptimizationPiecesFactory optimizationPiecesFactory,
            IOptimizationResultsHolderFactory optimizationResultsHolderFactory,
            IOptimizationResultsForMaterial optimizationResultsForMaterial,
            IMaterials<ISheetMaterial> sheetMaterials,
            ISettingsLocalization settings)
        {
            m_optimizationPiecesFactory = optimizationPiecesFactory;
            m_optimizationResultsHolderFactory = optimizationResultsHolderFactory;
            m_optimizationResultsForMaterial = optimizationResultsForMaterial;
            m_sheetMaterials = sheetMaterials;
            m_settings = settings;
        }

        public IProcessedJobResultsHolder OptimizeInputPieces(IGeneratedItems generatedItems)
        {
            // The pieces for every material are built once here, and the same input object is
            // passed to each per-material optimization below.
            IOptimizationInputPieces optimizationInputPiecesForMaterial = m_optimizationPiecesFactory.Create(generatedItems,m_settings);

            // The concrete collection is passed both as IOptimizerResultsForMaterials for adding
            // and as an enumerable of results for the final check, so it must implement both.
            OptimizerResultsForMaterials optimizedUsedMaterials = new OptimizerResultsForMaterials();
            bool containsInvalidMaterialsNotWithinSheetList = false;
            // The return inside the lambda only skips the current UID. A material missing from the
            // sheet list sets the flag, adds no result and does not stop the other materials from
            // being optimized.
            optimizationInputPiecesForMaterial.MaterialUids().ForEach(items =>
                                                        {
                                                            if(!CanGetMaterialFromMaterialList(items))
                                                            {
                                                                containsInvalidMaterialsNotWithinSheetList = true;
                                                                return;
                                                            }

                                                            OptimizedAllPiecesForCurrentMaterial(optimizationInputPiecesForMaterial, items, optimizedUsedMaterials);
                                                        });

            // Must run after the loop, because it reads both the flag and the finished result
            // collection.
            bool containsInvalidMaterials = ContainsInvalidMaterials(containsInvalidMaterialsNotWithinSheetList, optimizedUsedMaterials);

            return m_optimizationResultsHolderFactory.Create(generatedItems, optimizedUsedMaterials, containsInvalidMaterials);
        }

        private void OptimizedAllPiecesForCurrentMaterial(IOptimizationInputPieces optimizationInputPiecesForMaterial, string materialUid, IOptimizerResultsForMaterials optimizedUsedMaterials)
        {
            // The material's sheet sizes and the placing of its pieces are handled by the injected
            // results-for-material service, and this method only appends what comes back.
            IOptimizerResultsForMaterial optimizationResult = m_optimizationResultsForMaterial.OptimizatMaterialWithSubSizesUsedInGeneratedItems(optimizationInputPiecesForMaterial, materialUid);
            optimizedUsedMaterials.Add(optimizationResult);
        }

        /// <summary>
        /// Uses CanGetMaterialByUID as a check without fetching the material.
        /// </summary>
        private bool CanGetMaterialFromMaterialList(string materialUid)
        {
            return m_sheetMaterials.CanGetMaterialByUID(materialUid);
        }

        private static bool ContainsInvalidMaterials(bool containsInvalidMaterialsNotWithinSheetList,
                                                     IEnumerable<IOptimizerResultsForMaterial> optimizedUsedMaterials)
        {
            bool allPiecesWerePlaced = optimizedUsedMaterials.Any(m => !m.AllPiecesWerePlanced);
            if (allPiecesWerePlaced)
            {
                return false;
            }
            return containsInvalidMaterialsNotWithinSheetList == false;
        }
    }

    /// <summary>
    /// The protected constructor taking SerializationInfo and StreamingContext follows the usual
    /// .NET pattern for a serializable exception type.
    /// </summary>
    [Serializable]
    public class OptimizedResultsForMaterialAlreadyInCollectionException : Exception
    {
        public OptimizedResultsForMaterialAlreadyInCollectionException() { }
        public OptimizedResultsForMaterialAlreadyInCollectionException(string message) : base(message) { }
        public OptimizedResultsForMaterialAlreadyInCollectionException(string message, Exception inner) : base(message, inner) { }
        protected OptimizedResultsForMaterialAlreadyInCollectionException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
