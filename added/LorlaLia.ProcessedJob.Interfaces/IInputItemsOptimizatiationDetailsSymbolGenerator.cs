using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.ProcessedJob.Interfaces
{
    public interface IInputItemsOptimizatiationDetailsSymbolGenerator
    {
        string Generate(IJobInputItem jobInputItem, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral);
    }
}
