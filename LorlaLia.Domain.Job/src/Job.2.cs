/*
 * Aggregates a job's client, delivery address, charges, details and input items behind IJob,
 * sharing one injected save state and optimization state. Item operations go through the injected
 * input item collection: additions are validated first, and the InputItems and
 * InputItemsToOptimize views are read from it on each access. MakeOptimizationDirty ties the three
 * together by flagging the job, marking the save state dirty and clearing optimization details on
 * the items.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class Job : IJob
    {
        #region Members

        /// <summary>
        /// Injected save state; MakeJobClean and MakeOptimizationDirty act on it, and SaveState
        /// exposes it.
        /// </summary>
        private readonly ISaveState _saveState;
        private readonly IOptimizationSate _optimizationSate;
        /// <summary>
        /// Starts false; only the IsOptimizationDirty setter and MakeOptimizationDirty change it.
        /// </summary>
        private bool _isOptimizationDirty;
        private readonly IInputItemCollection _inputItemCollection;

        #endregion Members

        #region Properties

        /// <summary>
        /// The address is stored as Delivery and the client as Client, so both are exposed through
        /// their base interfaces IAddress and IClientDetails.
        /// </summary>
        public Job(
            IJobAddress jobAddress,
            IJobClientDetails jobClient,
            IJobCharges jobCharges,
            IJobDetails jobDetails,
            ISaveState saveState,
            IOptimizationSate optimizationSate,
            IInputItemCollection inputItemCollection)
        {

            _saveState = saveState;
            _optimizationSate = optimizationSate;
            _inputItemCollection = inputItemCollection;

            Details = jobDetails;
            Delivery = jobAddress;
            Client = jobClient;
            Charges = jobCharges;
            // Seed starts at zero on every new job; nothing in this class changes it afterwards,
            // only outside callers through the public setter.
            Seed = 0;
        }

        public void MakeJobClean()
        {
            SaveState.MakeClean();
        }

        public IInputItemCollection Items
        {
            get { return _inputItemCollection; }
        }

        public IEnumerable<IJobInputItem> InputItems
        {
            // Not cached: each read asks the collection again, so results reflect items added or
            // cleared since the last read.
            get { return Items.GetJobInputItems(); }
        }

        public IEnumerable<IJobInputItem> InputItemsToOptimize
        {
            get { return Items.GetJobInputItemsToOptimize(); }
        }

        /// <summary>
        /// The order is flag, save state, then item reset, so the job is already marked dirty when
        /// the items clear their optimization details.
        /// </summary>
        public void MakeOptimizationDirty()
        {
            IsOptimizationDirty = true;
            SaveState.MakeDirty();
            Items.ResetOptimizationDetails();
        }

        public bool IsOptimizationDirty
        {
            get { return _isOptimizationDirty; }

            set
            {
                // Assigning the current value is a no-op; unlike the detail classes, this setter
                // never touches the save state either way.
                if (_isOptimizationDirty == value)
                    return;

                _isOptimizationDirty = value; 
            }
        }

        public int Seed { get; set; }

        public ISaveState SaveState
        {
            get { return _saveState; }
        }

        public IOptimizationSate OptimizationResultsState
        {
            get { return _optimizationSate; }
        }

        public IAddress Delivery { get; private set; }

        public IClientDetails Client { get; private set; }

        public IJobDetails Details { get; private set; }

        public IJobCharges Charges { get; private set; }

        #endregion Properties

        #region Operations

        public void AddInputItem(IDisplayItem newInputItem)
        {
            // Validation runs before the add, so if Validate throws, the item never reaches the
            // collection.
            newInputItem.Validate();
            _inputItemCollection.AddAtTopLevel(newInputItem);
        }

        public void AddInputItems(IEnumerable<IDisplayItem> newInputItems)
        {
            // Items are added one at a time; if one fails validation, the items before it stay
            // added and the rest are skipped.
            foreach (var inputItem in newInputItems)
                AddInputItem(inputItem);
        }

        #endregion Operations

    }
}
