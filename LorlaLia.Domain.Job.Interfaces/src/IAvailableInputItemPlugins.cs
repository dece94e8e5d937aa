/*
 * Lists the available input item type details and looks up a single one by its unique string key.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IAvailableInputItemPlugins
    {
        List<IJobInputItemDetails> InputItemTypes { get; }
        IJobInputItemDetails GetJobInputItemDetailsMatchingUniqueKey(string key);
    }
}
