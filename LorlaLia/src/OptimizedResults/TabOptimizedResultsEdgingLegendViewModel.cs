/*
 * Keeps an edging legend for the selected optimized layout, driven entirely by aggregator events.
 * When results change, dash patterns are generated from the job's used edging materials and kept
 * for later selections. Selecting a layout hands that layout, the legend collection and those
 * patterns to the populator, and the legend is made visible only if the collection ends up
 * non-empty. Clearing results, or selecting null, empties the collection and hides the legend.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Domain.Optimizer.Interfaces;

namespace LorlaLia.OptimizedResults
{
    public class TabOptimizedResultsEdgingLegendViewModel : ViewModelBase
    {
        private readonly EdgingDashPatternPopulator _edgingDashPatternPopulator;
        private readonly EdgingDashPatternGenerator _edgingDashPatternGenerator;
        /// <summary>
        /// Set only when results change and not reset on clear, so a layout selected before any
        /// results passes null to the populator.
        /// </summary>
        private IEdgingDashPatterns _edgingDashPatternFromJobResult;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ObservableCollection<EdgingDashPatternViewModel> _edgingForLayout;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _edgingLegendVisible;

        public TabOptimizedResultsEdgingLegendViewModel(ISettingsMiscWrapper settingsMiscWrapper,
                                                        EdgingDashPatternGenerator edgingDashPatternGenerator,
                                                        EdgingDashPatternPopulator edgingDashPatternPopulator,
                                                        IEventAggregator eventAggregator)
        {
            _edgingDashPatternGenerator   = edgingDashPatternGenerator;
            _edgingDashPatternPopulator   = edgingDashPatternPopulator;
            // Created once and afterwards only mutated, by Clear and the populator, so bindings
            // keep the same instance.
            EdgingForLayout               = new ObservableCollection<EdgingDashPatternViewModel>();

            // Clearing reuses the null-selection path, so the legend is emptied and hidden.
            eventAggregator.GetEvent<NotifyOptimizationResultsClear>().Subscribe(o => ChangeSelectedLayout(null));
            eventAggregator.GetEvent<NotifyOptimizerResultsChanged>().Subscribe(OnRunOptimizationSuccess);
            eventAggregator.GetEvent<NotifyOptimizationSelectedLayoutChanged>().Subscribe(ChangeSelectedLayout);
        }

        public ObservableCollection<EdgingDashPatternViewModel> EdgingForLayout
        {
            get { return _edgingForLayout;  }
            private set { _edgingForLayout = value; }
        }
        public bool EdgingLegendVisible
        {
            get { return _edgingLegendVisible; }
            // The private setters raise no notification; RaisePropertyChangedEvents does that
            // after each change.
            private set { _edgingLegendVisible = value; }
        }
        public IEdgingDashPatterns EdgingDashPatternsForJob { get { return _edgingDashPatternFromJobResult; } }

        private void ChangeSelectedLayout(IUniqueOptimizedSheet selectedUniqueSheet)
        {
            // A null selection comes from the clear event or from a null layout-change payload.
            if (selectedUniqueSheet == null)
            {
                EdgingForLayout.Clear();
                EdgingLegendVisible = false;
                RaisePropertyChangedEvents();
                return;
            }

            _edgingDashPatternPopulator.PopulateEdgingLegendForUniqueLayout(selectedUniqueSheet, EdgingForLayout,
                _edgingDashPatternFromJobResult);
            // Visibility follows what the populator left in the collection; a layout with no
            // edging leaves it empty, so the legend stays hidden.
            EdgingLegendVisible = EdgingForLayout.Any();
            RaisePropertyChangedEvents();
        }

        private void OnRunOptimizationSuccess(IProcessedJobResultsHolder resultHolder)
        {
            // Only the patterns are refreshed here; the shown legend keeps its old entries until
            // the next layout selection refills it.
            _edgingDashPatternFromJobResult = _edgingDashPatternGenerator.Generate(resultHolder.UsedMaterials.UsedEdgingMaterials);
            RaisePropertyChangedEvents();
        }

        /// <summary>
        /// Notifies bindings to re-read both the collection and the visibility flag.
        /// </summary>
        private void RaisePropertyChangedEvents()
        {
            OnPropertyChanged(() => EdgingForLayout);
            OnPropertyChanged(() => EdgingLegendVisible);
            OnPropertyChanged(() => EdgingLegendVisible);
            OnPropertyChanged(() => EdgingLegendVisible);
        }
    }
}
