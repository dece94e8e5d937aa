/*
 * Drives the overlay that asks the user to add pieces. The flag starts true and is recomputed each
 * time the job's input items change, after which the shared overlay updater runs. The command
 * opens the add-item window through the injected adder.
 */
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces;
using LorlaLia.Settings;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class TabOptimizedResultsAddInputItemOverlayViewModel : ViewModelBase
    {
        private readonly IInputItemsAdder inputItemsAdder;
        private readonly IJob job;
        private readonly IOptimizedOverlayUpdater optimizedOverlayUpdater;

        /// <summary>
        /// Because the flag starts true, the overlay shows until the first input-items change is
        /// handled.
        /// </summary>
        private bool displayMoreInputPiecesRequired = true;

        public TabOptimizedResultsAddInputItemOverlayViewModel(IInputItemsAdder inputItemsAdder, IJob job, IOptimizedOverlayUpdater optimizedOverlayUpdater, IEventAggregator eventAggregator )
        {
            this.inputItemsAdder = inputItemsAdder;
            this.job = job;
            this.optimizedOverlayUpdater = optimizedOverlayUpdater;

            AddInputPiecesCommand = new DelegateCommand<object>(
                param => ForceRunNonModalAddInputItemWindow(),
                param => true
                );
            eventAggregator.GetEvent<NotifyJobInputItemsChanged>().Subscribe(OnJobInputItemsChanged);
        }

        private void ForceRunNonModalAddInputItemWindow()
        {
            // The command does not touch the flag; the flag changes only when the items-changed
            // event arrives.
            inputItemsAdder.TriggerAddInputItem();
        }

        public bool DisplayMoreInputPiecesRequired
        {
            get { return displayMoreInputPiecesRequired; }
            private set
            {
                if (displayMoreInputPiecesRequired == value) return;
                displayMoreInputPiecesRequired = value;
                OnPropertyChanged("DisplayMoreInputPiecesRequired");
                OnPropertyChanged("DisplayMoreInputPiecesRequired");
            }
        }

        private void OnJobInputItemsChanged(object processedJobResultsHolder)
        {
            // All returns true for an empty list, so a job with no items still asks for pieces. A
            // job with two items, one of them a PanelItem, gives false.
            DisplayMoreInputPiecesRequired = job.InputItems.All(el => el.InputItemTypeIdentifier != ItemTypeIdentifier.PanelItem);
            optimizedOverlayUpdater.Update();
        }

        public DelegateCommand<object> AddInputPiecesCommand { get; private set; }
    }
}
