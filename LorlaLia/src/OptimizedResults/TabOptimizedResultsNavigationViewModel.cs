/*
 * Wraps a processed optimisation job in a list of unique sheet layouts and exposes commands to
 * move through them. Results arrive as a NotifyOptimizerResultsChanged event on the Prism event
 * aggregator and are turned into a sheets view model by a factory. Each change of selection pushes
 * the sheet and its material to two notification services, then makes the bound controls re-query
 * their commands. Settings commands open dialogs through injected factories, while print and
 * blade-thickness commands only publish events with a null payload for other handlers to act on.
 */
namespace LorlaLia.OptimizedResults
{
    using System;
    using System.Linq;
    using Infrastructure;
    using Infrastructure.ExtensionMethods;
    using InfraStructure.Xaml;
    using Interfaces.Jobs;
    using Optimize.Interfaces;
    using Presentation.Settings;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using LorlaLia.Dialog;
    using Presentation.Settings.Interfaces;
    using EventAggregation;
    using LorlaLia.Domain.Optimizer.Interfaces;

    /// <summary>
    /// The view model's state is the current sheets collection, the selected layout and an enabled
    /// flag. All navigation and print command predicates read only these three.
    /// </summary>
    public class TabOptimizedResultsNavigationViewModel : ViewModelBase
    {
        /// <summary>
        /// The selector factories below back the settings commands one to one, and each is used
        /// only by calling ShowDialog on it.
        /// </summary>
        private readonly OptimizationSettingsFontSelectorFactory optimizationSettingsFontSelectorFactory;
        private readonly OptimizationSettingsLayoutGroupingSelectorFactory optimizationSettingsLayoutGroupingSelectorFactory;
        private readonly OptimizationSettingsLineSelectorFactory optimizationSettingsLineSelectorFactory;
        private readonly OptimizationSettingsTextSelectorFactory optimizationSettingsTextSelectorFactory;
        private readonly IEventAggregator eventAggregator;
        private readonly OptimizationMethodSelectorDialogFactory optimizationMethodSelectorDialogFactory;
        private readonly OptimizationSettingsTimeSelectorDialogFactory optimizationSettingsTimeSelectorDialogFactory;
        private readonly OptimizationSettingsTrimSelectorFactory optimizationSettingsTrimSelectorFactory;
        private readonly IOptimizationSettingsGroovingSelectorFactory optimizationSettingsGroovingSelectorFactory;
        private readonly IOptimizationSettingsHolesSelectorFactory optimizationSettingsHolesSelectorFactory;
        private readonly OptimizationSettingsWastageSelectorFactory optimizationSettingsWastageSelectorFactory;
        private readonly UniqueOptimizedSheetsViewModelFactory uniqueOptimizedSheetsViewModelFactory;
        /// <summary>
        /// Receives the selected sheet on every selection change. It receives null when first or
        /// last navigation finds an empty layout list.
        /// </summary>
        private readonly IOptimizationLayoutChangedNotification optimizationLayoutChangedNotification;
        /// <summary>
        /// Receives the selected layout's OptimizerResultsForMaterial on every selection change,
        /// right after the layout notification.
        /// </summary>
        private readonly IOptimizationMaterialChangedNotification optimizationMaterialChangedNotification;
	    /// <summary>
	    /// Shown by the diagram export request with the selected sheet and all sheets of the
	    /// current results.
	    /// </summary>
	    private readonly LorlaLia.OptimizedResults.Export.ExportLayoutsDialog exportLayoutsDialog;
        /// <summary>
        /// Null until the first layout is selected. The property setter never puts null back, so
        /// once set it keeps a value until another layout replaces it.
        /// </summary>
        private UniqueOptimizedSheetViewModel selectedUniqueOptimizeLayout;
        /// <summary>
        /// Becomes true on the first results load and is never set back to false in this class. It
        /// gates all four print commands.
        /// </summary>
        private bool isOptimizeResultsEnabled;
        /// <summary>
        /// Replaced as a whole on every results change. It starts null, so code reading it before
        /// results arrive assumes an event has already filled it.
        /// </summary>
        private UniqueOptimizedSheetsViewModel uniqueOptimizeLayouts;

        /// <summary>
        /// All collaborators are injected. Subscriptions are registered before the commands are
        /// created, so the commands are still null at that point. They are read only when an event
        /// fires.
        /// </summary>
        public TabOptimizedResultsNavigationViewModel(
            IEventAggregator eventAggregator,
            OptimizationMethodSelectorDialogFactory optimizationMethodSelectorDialogFactory,
            OptimizationSettingsFontSelectorFactory optimizationSettingsFontSelectorFactory,
            OptimizationSettingsTimeSelectorDialogFactory optimizationSettingsTimeSelectorDialogFactory,
            OptimizationSettingsTrimSelectorFactory optimizationSettingsTrimSelectorFactory,
            OptimizationSettingsWastageSelectorFactory optimizationSettingsWastageSelectorFactory,
            OptimizationSettingsLineSelectorFactory optimizationSettingsLineSelectorFactory,
            OptimizationSettingsLayoutGroupingSelectorFactory optimizationSettingsLayoutGroupingSelectorFactory,
            UniqueOptimizedSheetsViewModelFactory uniqueOptimizedSheetsViewModelFactory,
            IOptimizationLayoutChangedNotification optimizationLayoutChangedNotification,
            IOptimizationMaterialChangedNotification optimizationMaterialChangedNotification,
            LorlaLia.OptimizedResults.Export.ExportLayoutsDialog exportLayoutsDialog,
            OptimizationSettingsTextSelectorFactory optimizationSettingsTextSelectorFactory,
            IOptimizationSettingsGroovingSelectorFactory optimizationSettingsGroovingSelectorFactory,
            IOptimizationSettingsHolesSelectorFactory optimizationSettingsHolesSelectorFactory)
        {
            this.optimizationSettingsHolesSelectorFactory = optimizationSettingsHolesSelectorFactory;
            this.optimizationSettingsGroovingSelectorFactory = optimizationSettingsGroovingSelectorFactory;
            this.optimizationSettingsTextSelectorFactory = optimizationSettingsTextSelectorFactory;
            this.optimizationSettingsLayoutGroupingSelectorFactory = optimizationSettingsLayoutGroupingSelectorFactory;
            this.optimizationSettingsWastageSelectorFactory = optimizationSettingsWastageSelectorFactory;
            this.optimizationSettingsLineSelectorFactory = optimizationSettingsLineSelectorFactory;
            this.eventAggregator = eventAggregator;
            this.optimizationMethodSelectorDialogFactory = optimizationMethodSelectorDialogFactory;
            this.optimizationSettingsTimeSelectorDialogFactory = optimizationSettingsTimeSelectorDialogFactory;
            this.uniqueOptimizedSheetsViewModelFactory = uniqueOptimizedSheetsViewModelFactory;
            this.optimizationLayoutChangedNotification = optimizationLayoutChangedNotification;
            this.optimizationMaterialChangedNotification = optimizationMaterialChangedNotification;
            this.optimizationSettingsFontSelectorFactory = optimizationSettingsFontSelectorFactory;
            this.exportLayoutsDialog = exportLayoutsDialog;
            this.optimizationSettingsTrimSelectorFactory = optimizationSettingsTrimSelectorFactory;

            // Handlers for time settings, move-to-first, results changed and diagram export are
            // wired here. Their tokens are not kept, so the subscriptions stay for the lifetime of
            // the aggregator's references.
            RegisterSubscriptions();
            
            // Settings commands use a predicate that always returns true, so they never need
            // RaiseCanExecuteChanged.
            OptimizationSettingsBladeThicknessCommand =
                new DelegateCommand<object>(param => ActionBladeThickness(), p => true);
                
            OptimizationSettingsTimeCommand = new DelegateCommand<object>(param => ActionOptimizationTime(), p => true);
            OptimizationSettingsTrimCommand = new DelegateCommand<object>(param => OptimizationSettingsTrim(), p => true);
            
            OptimizationSettingsGroovingCommand =
                new DelegateCommand<object>(param => ShowOptimizationSettingsGrooving(), p => true);
                
            OptimizationSettingsHolesCommand = new DelegateCommand<object>(param => ShowOptimizationSettingsHoles(), p => true);
            OptimizationSettingsFontCommand = new DelegateCommand<object>(param => ShowOptimizationSettingsFont(), p => true);
            OptimizationSettingsTextCommand = new DelegateCommand<object>(param => ShowOptimizationTextSettings(), p => true);
            OptimizationSettingsWastageCommand = new DelegateCommand<object>(param => ShowOptimizationWastageSettings(), p => true);
            OptimizationSettingsLineCommand = new DelegateCommand<object>(param => ShowOptimizationLineSettings(), p => true);
            
            OptimizationSettingsLayoutGroupingCommand = new DelegateCommand<object>(param => 
                ShowOptimizationLayoutGroupingSettings(), 
                p => true);

            OptimizationSettingsCommand = new DelegateCommand<object>(param => ShowOptimizationMethodDialog(), p => true);
            // Print commands depend only on IsOptimizeResultsEnabled and are refreshed through
            // ChangeProcessedJobCommands.
            OptimizedSheetSinglePrintReportCommand = new DelegateCommand<object>(param => ActionPrintReport(), CanPrintSingleLayoutReport);
            OptimizedSheetSinglePrintLabelsCommand = new DelegateCommand<object>(param => ActionPrintLabel(), CanPrintSingleLayoutLabels);
            OptimizedSheetBatchPrintReportCommand = new DelegateCommand<object>(param => ActionBatchPrintReport(), CanPrintBatchLayoutReport);
            OptimizedSheetBatchPrintLabelsCommand = new DelegateCommand<object>(param => ActionBatchPrintLabel(), CanPrintBatchLayoutLabels);
            // Navigation commands depend on the selection and the list and are refreshed through
            // ChangeCommandState after every selection change.
            OptimizedSheetFirstCommand = new DelegateCommand<object>(param => ShowFirstLayout(), CanShowFirstLayout);
            OptimizedSheetPreviousCommand = new DelegateCommand<object>(param => ShowPreviousLayout(), CanShowPreviousLayout);
            OptimizedSheetNextCommand = new DelegateCommand<object>(param => ShowNextLayout(), CanShowNextLayout);
            OptimizedSheetLastCommand = new DelegateCommand<object>(param => ShowLastLayout(), CanShowLastLayout);
        }

        /// <summary>
        /// Publishes with a null payload; whatever shows the blade thickness settings listens for
        /// RequestShowBladeThickness elsewhere.
        /// </summary>
        private void ActionBladeThickness()
        {
            this.eventAggregator.GetEvent<RequestShowBladeThickness>().Publish(null);
        }

        /// <summary>
        /// Batch and single print actions carry no data. Subscribers must read the current layout
        /// or job from their own state.
        /// </summary>
        private void ActionBatchPrintLabel()
        {
            this.eventAggregator.GetEvent<PrintBatchLabelEvent>().Publish(null);
        }

        private void ActionBatchPrintReport()
        {
            this.eventAggregator.GetEvent<PrintBatchReportEvent>().Publish(null);
        }

        private void ActionPrintLabel()
        {
            this.eventAggregator.GetEvent<PrintLabelEvent>().Publish(null);
        }

        private void ActionPrintReport()
        {
            this.eventAggregator.GetEvent<PrintReportEvent>().Publish(null);
        }

        /// <summary>
        /// Move-to-first arrives as an event rather than a direct call, so another component can
        /// select the first layout after it has published new results.
        /// </summary>
        private void RegisterSubscriptions()
        {
            this.eventAggregator.GetEvent<RequestShowOptimizationTimeSettingsEvent>().Subscribe(v => ActionOptimizationTime());

            this.eventAggregator.GetEvent<RequestOptimizationLayoutMoveFirstEvent>().Subscribe(v => ShowFirstLayout());

            // Loading results does not select a layout. Navigation stays disabled until something
            // selects one, for example through the move-first event.
            this.eventAggregator.GetEvent<NotifyOptimizerResultsChanged>().Subscribe(r => FillOptimizeResults(r));

            // The export request is served only when a layout is selected; see
            // ActionExportLayoutDiagram.
            this.eventAggregator.GetEvent<RequestOptimizationDiagramExportLayoutsEvent>()
                                .Subscribe(v => ActionExportLayoutDiagram());
        }

        /// <summary>
        /// Hands the export dialog the selected sheet plus every sheet in the current list.
        /// </summary>
        private void ActionExportLayoutDiagram()
        {
            // With nothing selected there is nothing to mark as current, so the request is dropped
            // silently.
            if (null == this.SelectedUniqueOptimizeLayout)
                return;

            // The Select projection is lazy, so the sheets are read from the collection only when
            // the dialog enumerates them.
            var uniqueOptimizedSheets = this.UniqueOptimizeLayouts.Select(l => l.UniqueOptimizedSheet);

            this.exportLayoutsDialog.Show(this.SelectedUniqueOptimizeLayout.UniqueOptimizedSheet, uniqueOptimizedSheets);
        }

        /// <summary>
        /// Bound from the view. Each is assigned once in the constructor, apart from
        /// OptimizationSettingsLabelingCommand, which is never assigned here.
        /// </summary>
        public DelegateCommand<object> OptimizationSettingsBladeThicknessCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsTimeCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsTrimCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsHolesCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsGroovingCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsFontCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsTextCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsWastageCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsLabelingCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsLineCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsLayoutGroupingCommand { get; private set; }
        public DelegateCommand<object> OptimizedSheetFirstCommand { get; private set; }
        public DelegateCommand<object> OptimizedSheetLastCommand { get; private set; }
        public DelegateCommand<object> OptimizedSheetNextCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsCommand { get; private set; }
        public DelegateCommand<object> OptimizedSheetPreviousCommand { get; private set; }
        public DelegateCommand<object> OptimizedSheetBatchPrintLabelsCommand { get; private set; }
        public DelegateCommand<object> OptimizedSheetBatchPrintReportCommand { get; private set; }
        public DelegateCommand<object> OptimizedSheetSinglePrintLabelsCommand { get; private set; }
        public DelegateCommand<object> OptimizedSheetSinglePrintReportCommand { get; private set; }

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the same instance is set again.
        /// </summary>
        public UniqueOptimizedSheetsViewModel UniqueOptimizeLayouts
        {
            get
            {
                return this.uniqueOptimizeLayouts;
            }
            private set
            {
                this.uniqueOptimizeLayouts = value;
                OnPropertyChanged("UniqueOptimizeLayouts");
            }
        }

        /// <summary>
        /// Setting a layout fans out to both notification services and refreshes both command
        /// groups. The field is written first so that the notifications and the CanExecute
        /// predicates all see the new value.
        /// </summary>
        public UniqueOptimizedSheetViewModel SelectedUniqueOptimizeLayout
        {
            get
            {
                return this.selectedUniqueOptimizeLayout;
            }
            set
            {
                // Null is ignored rather than cleared, which keeps the dereferences in
                // NotifyLayoutChanged and NotifyMaterialChanged from failing.
                if (value == null)
                {
                    return;
                }

                this.selectedUniqueOptimizeLayout = value;

                // Layout is announced before material, so listeners see the sheet change first.
                NotifyLayoutChanged();
                NotifyMaterialChanged();
                // Navigation predicates compare the selection against First and Last, so they must
                // be re-queried after it changes.
                ChangeCommandState();
                // Refreshed here too, although the print predicates read only
                // IsOptimizeResultsEnabled.
                ChangeProcessedJobCommands();
                OnPropertyChanged("SelectedUniqueOptimizeLayout");
            }
        }

        /// <summary>
        /// Gates the four print commands. Changing it refreshes their CanExecute state.
        /// </summary>
        public bool IsOptimizeResultsEnabled
        {
            get
            {
                return this.isOptimizeResultsEnabled;
            }
            set
            {
                // Re-setting the same value does nothing, so repeated result loads raise no extra
                // notifications.
                if (value == this.isOptimizeResultsEnabled)
                    return;

                this.isOptimizeResultsEnabled = value;
                OnPropertyChanged("IsOptimizeResultsEnabled");
                // Raised after PropertyChanged, so bindings on the flag update before the print
                // buttons re-query.
                ChangeProcessedJobCommands();
            }
        }

        /// <summary>
        /// Relies on the setter having rejected null, so the field is never null when this runs.
        /// </summary>
        private void NotifyMaterialChanged()
        {
            this.optimizationMaterialChangedNotification.NotifyMaterialChanged(
                this.selectedUniqueOptimizeLayout.OptimizerResultsForMaterial);
        }

        /// <summary>
        /// Opened by OptimizationSettingsCommand.
        /// </summary>
        private void ShowOptimizationMethodDialog()
        {
            this.optimizationMethodSelectorDialogFactory.ShowDialog();
        }

        private void ActionOptimizationTime()
        {
            this.optimizationSettingsTimeSelectorDialogFactory.ShowDialog();
        }

        private void OptimizationSettingsTrim()
        {
            this.optimizationSettingsTrimSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationSettingsGrooving()
        {
            this.optimizationSettingsGroovingSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationSettingsHoles()
        {
            this.optimizationSettingsHolesSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationSettingsFont()
        {
            this.optimizationSettingsFontSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationTextSettings()
        {
            this.optimizationSettingsTextSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationLayoutGroupingSettings()
        {
            this.optimizationSettingsLayoutGroupingSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationWastageSettings()
        {
            this.optimizationSettingsWastageSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationLineSettings()
        {
            this.optimizationSettingsLineSelectorFactory.ShowDialog();
        }

        /// <summary>
        /// Builds a new sheets view model from the job results and enables printing. The previous
        /// selection is left in place even if it is not part of the new list.
        /// </summary>
        private void FillOptimizeResults(IProcessedJobResultsHolder processedJobResults)
        {
            // The setter already raises UniqueOptimizeLayouts, so the call below raises it a
            // second time.
            UniqueOptimizeLayouts = this.uniqueOptimizedSheetsViewModelFactory.Create(processedJobResults);
            // Printing becomes possible as soon as results exist, whether or not a layout has been
            // selected.
            IsOptimizeResultsEnabled = true;
            OnPropertyChanged("UniqueOptimizeLayouts");
        }

        /// <summary>
        /// Tells the layout listener that no sheet is shown, by passing null. The material listener
        /// is not notified.
        /// </summary>
        private void ClearOptimizeResults()
        {
            this.optimizationLayoutChangedNotification.NotifyLayoutChanged(null);
        }

        /// <summary>
        /// Sends the selected layout's UniqueOptimizedSheet, which is also the object the export
        /// dialog marks as current.
        /// </summary>
        private void NotifyLayoutChanged()
        {
            this.optimizationLayoutChangedNotification.NotifyLayoutChanged(
                this.selectedUniqueOptimizeLayout.UniqueOptimizedSheet);
        }

        /// <summary>
        /// Reached from OptimizedSheetFirstCommand and from the
        /// RequestOptimizationLayoutMoveFirstEvent subscription. The event path bypasses
        /// CanShowFirstLayout, so the empty case is handled here.
        /// </summary>
        private void ShowFirstLayout()
        {
            // An empty result set clears the displayed layout instead of throwing from First().
            if (!this.UniqueOptimizeLayouts.Any())
            {
                ClearOptimizeResults();
                return;
            }

            this.SelectedUniqueOptimizeLayout = this.UniqueOptimizeLayouts.First();
        }

        /// <summary>
        /// Same as ShowFirstLayout, but ends on the last element. Only the command calls it, so
        /// CanShowLastLayout has already required a selection.
        /// </summary>
        private void ShowLastLayout()
        {
            if (!this.UniqueOptimizeLayouts.Any())
            {
                ClearOptimizeResults();
                return;
            }

            this.SelectedUniqueOptimizeLayout = this.UniqueOptimizeLayouts.Last();
        }

        /// <summary>
        /// Moves one step forward by position. For example, with layouts A, B, C and B selected,
        /// IndexOf gives 1 and ElementAt(2) selects C. After that, CanShowNextLayout returns false
        /// because C equals Last.
        /// </summary>
        private void ShowNextLayout()
        {
            // Position is looked up on every call rather than stored, so the selection property
            // remains the only cursor.
            var index = this.UniqueOptimizeLayouts.IndexOf(this.SelectedUniqueOptimizeLayout);

            if (index > this.UniqueOptimizeLayouts.Count() - 1)
            {
                return;
            }

            // The setter runs the notifications and command refresh for the new layout.
            this.SelectedUniqueOptimizeLayout = this.UniqueOptimizeLayouts.ElementAt(index + 1);
        }

        /// <summary>
        /// Moves one step back. With A, B, C and B selected, the index is 1 and ElementAt(0)
        /// selects A.
        /// </summary>
        private void ShowPreviousLayout()
        {
            var index = this.UniqueOptimizeLayouts.IndexOf(this.SelectedUniqueOptimizeLayout);

            // Index 0 means the first layout is already shown. A negative index, meaning not
            // found, also stops here.
            if (index <= 0)
            {
                return;
            }

            this.SelectedUniqueOptimizeLayout = this.UniqueOptimizeLayouts.ElementAt(index - 1);
        }

        /// <summary>
        /// Previous and First share the same rule. They are enabled only when a layout is selected,
        /// the list is non-empty and the selection is not the first element.
        /// </summary>
        private bool CanShowPreviousLayout(object param)
        {
            if (null == this.SelectedUniqueOptimizeLayout)
                return false;

            if (!this.UniqueOptimizeLayouts.Any())
                return false;

            // Uses object.Equals, so it follows the layout view model's own Equals if it overrides
            // it, and reference identity otherwise.
            if (Equals(this.SelectedUniqueOptimizeLayout, this.UniqueOptimizeLayouts.First()))
                return false;

            return true;
        }

        /// <summary>
        /// Same result as CanShowPreviousLayout, so First and Previous are always enabled and
        /// disabled together.
        /// </summary>
        private bool CanShowFirstLayout(object param)
        {
            if (null == this.SelectedUniqueOptimizeLayout)
                return false;

            if (!this.UniqueOptimizeLayouts.Any())
                return false;

            if (Equals(this.SelectedUniqueOptimizeLayout, this.UniqueOptimizeLayouts.First()))
                return false;

            return true;
        }

        /// <summary>
        /// Enabled unless nothing is selected, the list is empty or the selection already equals
        /// the last element.
        /// </summary>
        private bool CanShowLastLayout(object param)
        {
            if (null == this.SelectedUniqueOptimizeLayout)
                return false;

            if (!this.UniqueOptimizeLayouts.Any())
                return false;

            if (Equals(this.SelectedUniqueOptimizeLayout, this.UniqueOptimizeLayouts.Last()))
                return false;

            return true;
        }

        /// <summary>
        /// Same rule as CanShowLastLayout, so Next and Last switch together. This also keeps
        /// ShowNextLayout from being run while the last layout is selected.
        /// </summary>
        private bool CanShowNextLayout(object param)
        {
            if (null == this.SelectedUniqueOptimizeLayout)
                return false;

            if (!this.UniqueOptimizeLayouts.Any())
                return false;

            if (Equals(this.SelectedUniqueOptimizeLayout, this.UniqueOptimizeLayouts.Last()))
                return false;

            return true;
        }

        /// <summary>
        /// The four print predicates ignore the selection. After one results load they all stay
        /// enabled.
        /// </summary>
        private bool CanPrintSingleLayoutReport(object param) => this.IsOptimizeResultsEnabled;

        private bool CanPrintSingleLayoutLabels(object param) => this.IsOptimizeResultsEnabled;

        private bool CanPrintBatchLayoutReport(object param) => this.IsOptimizeResultsEnabled;

        private bool CanPrintBatchLayoutLabels(object param) => this.IsOptimizeResultsEnabled;

        /// <summary>
        /// Called only from the selection setter. Loading new results does not refresh navigation
        /// until a selection is made.
        /// </summary>
        private void ChangeCommandState()
        {
            OptimizedSheetFirstCommand.RaiseCanExecuteChanged();
            OptimizedSheetLastCommand.RaiseCanExecuteChanged();
            OptimizedSheetNextCommand.RaiseCanExecuteChanged();
            OptimizedSheetPreviousCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Called from both the selection setter and the enabled flag setter. Only the flag changes
        /// what these predicates return.
        /// </summary>
        private void ChangeProcessedJobCommands()
        {
            OptimizedSheetSinglePrintReportCommand.RaiseCanExecuteChanged();
            OptimizedSheetSinglePrintLabelsCommand.RaiseCanExecuteChanged();
            OptimizedSheetBatchPrintReportCommand.RaiseCanExecuteChanged();
            OptimizedSheetBatchPrintLabelsCommand.RaiseCanExecuteChanged();
        }
    }
}
