using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public interface IOptimizedSheetLayoutDescriptionGenerator
    {
        string Generate(IOptimizedSheet optimizedSheet);
    }
}
