using System.Collections.Generic;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// Where an item's pieces were placed by the last optimization.
    /// </summary>
    public interface IJobInputItemOptimizationsDetails : IEnumerable<IInputItemOptimizationLayoutDetails>
    {
        IEnumerable<IUniqueOptimizedSheet> UniqueOptimizedSheets { get; }
        void AddRange(IEnumerable<IInputItemOptimizationLayoutDetails> inputItemOptimizationLayoutDetails);
        void Reset();
    }
}
