/*
 * Groups one cutting job's item collection, client, delivery address, charges, details, save state
 * and optimisation state, all received through the constructor. Whenever a job-materials-changed
 * event is published, every item is refreshed and then revalidated. Items added through this class
 * are validated before they go into the collection at top level. Marking the optimisation dirty
 * also marks the job unsaved and clears each item's optimisation details.
 */
using System;
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.EventAggregation;
using Microsoft.Practices.Prism.Events;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job
{
	public class Job : IJob, ILorlaLiaJob
    {
        // Public
		public Job(
			IJobAddress jobAddress,
			IJobClientDetails jobClient,
			IJobCharges jobCharges,
			IJobDetails jobDetails,
			ISaveState saveState,
			IOptimizationState optimizationState,
            IInputItemCollection inputItemCollection,
            IEventAggregator eventAggregator)
		{
			SaveState = saveState;
			OptimizationResultsState = optimizationState;
            Items = inputItemCollection;
            this.eventAggregator = eventAggregator;

            Details = jobDetails;
            Delivery = jobAddress;
            Client = jobClient;
            Charges = jobCharges;

            // Seed starts at zero, and nothing in this class changes it afterwards.
            Seed = 0;

            // Every NotifyJobMaterialsChanged publication runs UpdateItems, and the event payload
            // is ignored.
            eventAggregator.GetEvent<NotifyJobMaterialsChanged>().Subscribe(obj => UpdateItems());
		}

        private void UpdateItems()
        {
            // Refresh runs before Validate on each item, so validation checks the refreshed
            // values.
            foreach (IDisplayItem item in Items)
            {
                item.Refresh();
                item.Validate();
            }
        }

        public void MakeJobClean()
        {
            SaveState.MakeClean();
        }
        public IInputItemCollection Items { get; private set; }
		public IEnumerable<IJobInputItem> InputItems
		{
			get { return Items.GetJobInputItems(); }
		}
		

        public IEnumerable<IJobInputItem> InputItemsToOptimize
		{
            get { return Items.GetJobInputItemsToOptimize(); }
		}

		
		/// <summary>
		/// Sets the flag, marks the job unsaved, then clears per-item optimisation details; nothing
		/// in this class sets the flag back to false.
		/// </summary>
		public void MakeOptimizationDirty()
		{
			IsOptimizationDirty = true;
			SaveState.MakeDirty();

        	Items.ResetOptimizationDetails();
		}

		
		public bool IsOptimizationDirty { get; set; }


		public int Seed { get; set; }

		public ISelectedTab SelectedTab { get; } = new SelectedTab();
		public ISaveState SaveState { get; private set; }
		public IOptimizationState OptimizationResultsState { get; private set; }

		
		public IAddress Delivery { get; private set; }
		
		public IClientDetails Client { get; private set; }
		
        public IJobDetails Details { get; private set; }

        public IJobCharges Charges { get; private set; }


        /// <summary>
        /// Validate runs before the item is added at top level, so items added this way have been
        /// validated once on entry.
        /// </summary>
        public void AddInputItem(IDisplayItem newInputItem)
        {
            newInputItem.Validate();
            Items.AddAtTopLevel(newInputItem);
        }

        /// <summary>
        /// Adds the items in enumeration order, each through AddInputItem; an empty sequence adds
        /// nothing.
        /// </summary>
        public void AddInputItems(IEnumerable<IDisplayItem> newInputItems)
        {
            foreach (var newInputItem in newInputItems)
            {
                AddInputItem(newInputItem);    
            }
            
        }

        private readonly IEventAggregator eventAggregator;
    }
}
