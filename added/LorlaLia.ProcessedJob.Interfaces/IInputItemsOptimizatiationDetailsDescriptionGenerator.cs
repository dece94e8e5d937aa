using LorlaLia.InputItems.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.ProcessedJob.Interfaces
{
    public interface IInputItemsOptimizatiationDetailsDescriptionGenerator
    {
        string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IJobInputItem jobInputItem);
    }
}
