/*
 * Gathers a job's client, delivery address, details, charges, save state and input items. Input
 * items can be added one at a time or several at once. Optimization dirtiness is tracked apart
 * from the job's own clean state, and the job also carries an integer Seed.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJob
    {
        IClientDetails Client { get; }
        IAddress Delivery { get; }
        IJobDetails Details { get; }
        IJobCharges Charges { get; }
        ISaveState SaveState { get; }
        IInputItemCollection Items { get; }
        IEnumerable<IJobInputItem> InputItems { get; }
        IEnumerable<IJobInputItem> InputItemsToOptimize { get; }
        void AddInputItem(IDisplayItem newInputItem);
        void AddInputItems(IEnumerable<IDisplayItem> newItems);
        void MakeJobClean();
        void MakeOptimizationDirty();
        IOptimizationState OptimizationResultsState { get; }
        bool IsOptimizationDirty { get; set; }
        int Seed {get;set;}
    }
}
