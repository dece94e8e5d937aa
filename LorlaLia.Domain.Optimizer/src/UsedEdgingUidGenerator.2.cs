/*
 * Gathers the distinct edging material UIDs used by a set of panels by adding each UID to a
 * HashSet, so repeats collapse; no panels gives an empty set.
 */
using System.Collections.Generic;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class UsedEdgingUidGenerator
    {
        public IEnumerable<string> GenerateUsedEdgings(IEnumerable<IOptimizedPanel> panels)
        {
            HashSet<string> uidAccumulator = new HashSet<string>();
            foreach (IOptimizedPanel panel in panels)
            {
                foreach (var usedEdging in panel.Edging.UsedEdgingMaterialUIDs)
                {
                    uidAccumulator.Add(usedEdging);
                }
            }

            return uidAccumulator;
        }
    }
}
