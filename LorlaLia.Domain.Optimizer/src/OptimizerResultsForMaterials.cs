/*
 * Collects per-material optimizer results, at most one per material identifier, and enumerates
 * them in insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.Domain.Optimizer
  {
    public class OptimizerResultsForMaterials : IOptimizerResultsForMaterials
      {
        private readonly List<IOptimizerResultsForMaterial> _optimizedResultsForMaterials; 

        public OptimizerResultsForMaterials()
          {
            _optimizedResultsForMaterials = new List<IOptimizerResultsForMaterial>();
          }  

        public IEnumerator<IOptimizerResultsForMaterial> GetEnumerator()
          {
            return _optimizedResultsForMaterials.GetEnumerator();
          }

        IEnumerator IEnumerable.GetEnumerator()
          {
            return GetEnumerator();
          }

        public void Add(IOptimizerResultsForMaterial optimizerResultsForMaterial)
          {
            // Throws on a second result for an identifier already present, leaving the list
            // unchanged; string equality is used, so two null identifiers also count as a match.
            if (_optimizedResultsForMaterials.Any(x => x.MaterialUid == optimizerResultsForMaterial.MaterialUid))
              {
                throw new OptimizedResultsForMaterialAlreadyInCollectionException();
              }
            _optimizedResultsForMaterials.Add(optimizerResultsForMaterial);
          }

        /// <summary>
        /// Empties the list, after which a result for any material can be added again.
        /// </summary>
        public void Clear()
          {
            _optimizedResultsForMaterials.Clear();
          }
      }
  }
