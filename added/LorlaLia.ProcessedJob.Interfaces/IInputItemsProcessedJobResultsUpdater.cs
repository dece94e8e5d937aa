using System.Collections.Generic;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.ProcessedJob.Interfaces
{
    public interface IInputItemsProcessedJobResultsUpdater
    {
        void Update(IEnumerable<IJobInputItem> inputItems, IProcessedJobResultsHolder processedJobResultsHolder);
    }
}
