/*
 * Pairs a unique optimized sheet with an optimized panel. Both are set by the constructor and stay
 * writable afterwards through public setters, and the class holds no logic of its own.
 */
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.InputItems
{
    public class InputItemOptimizationLayoutDetails : IInputItemOptimizationLayoutDetails
    {
        public InputItemOptimizationLayoutDetails(IUniqueOptimizedSheet uniqueOptimizedSheet, IOptimizedPanel optimizedPanel)
        {
            UniqueOptimizedSheet = uniqueOptimizedSheet;
            OptimizedPanel = optimizedPanel;
        }
        public IUniqueOptimizedSheet UniqueOptimizedSheet { get; set; }
        public IOptimizedPanel OptimizedPanel { get; set; }
    }
}
