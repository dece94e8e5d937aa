using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.InputItems.Interfaces
{
    public interface IInputItemOptimizationLayoutDetails
    {
        IUniqueOptimizedSheet UniqueOptimizedSheet { get; }
        IOptimizedPanel OptimizedPanel { get; }
    }
}
