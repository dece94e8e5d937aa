/*
 * Keeps a list of per-material optimizer results in which each MaterialUid appears at most once,
 * and exposes it for enumeration, adding and clearing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
  public class OptimizerResultsForMaterials : IOptimizerResultsForMaterials
  {
    private readonly List<IOptimizerResultsForMaterial> _optimizerResultsForMaterials;

    public OptimizerResultsForMaterials()
    {
      _optimizerResultsForMaterials = new List<IOptimizerResultsForMaterial>();
    }

    public IEnumerator<IOptimizerResultsForMaterial> GetEnumerator()
    {
      return _optimizerResultsForMaterials.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Add(IOptimizerResultsForMaterial optimizerResultsForMaterial)
    {
      // A linear scan looks for a result with the same MaterialUid; a second result for that
      // material throws instead of replacing or merging the first, and the list stays unchanged.
      if (_optimizerResultsForMaterials.Any(q => q.MaterialUid == optimizerResultsForMaterial.MaterialUid))
      {
        throw new OptimizedResultsForMaterialAlreadyInCollectionException();
      }
      _optimizerResultsForMaterials.Add(optimizerResultsForMaterial);
    }

    public void Clear()
    {
      _optimizerResultsForMaterials.Clear();
    }

  }
}
