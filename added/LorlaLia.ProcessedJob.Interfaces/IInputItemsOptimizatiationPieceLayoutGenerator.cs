using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.ProcessedJob.Interfaces
{
    public interface IInputItemsOptimizatiationPieceLayoutGenerator
    {
        IEnumerable<IPieceLayoutInfo> Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IJobInputItem jobInputItem);
    }
}
