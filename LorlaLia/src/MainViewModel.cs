/*
 * Backs the main window with menu and banner view models, commands for tab switching, zoom and
 * dismissing the sale banner, and four tab view models that are created lazily. The first read of
 * a tab property queues that tab's factory call on the UI dispatcher and returns null until the
 * call has run. The queued action then stores the instance, sets the loaded flag, raises change
 * notifications and checks whether all four tabs now exist. When they all exist, the command line
 * runner executes. Every tab change, whether from a command or an aggregator event, goes through
 * TabIndex, which also copies the index onto the job.
 */
using System;
using System.Linq.Expressions;
using LorlaLia.CLI.Implementations;
using LorlaLia.Experimental;
using LorlaLia.InputItems;
using LorlaLia.JobDetails;
using LorlaLia.Jobs;
using LorlaLia.OptimizedResults;
using LorlaLia.SummarizedResults;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces;
using LorlaLia.Menu;
using LorlaLia.Sales.Implementations;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System.Windows.Media;



using System.Windows;
using System.Windows.Input;
using LorlaLia.Languages.Properties;

namespace LorlaLia
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts at 0, the job details position, so the constructor's switch to input items gets
        /// past the setter's equality check.
        /// </summary>
        private int _tabIndex;
        /// <summary>
        /// Tab positions used by TabIndex; zoom commands act only when the index equals
        /// OptimizationResultsTabIndex.
        /// </summary>
        private const int OptimizationResultsTabIndex = 2;
        private const int JobDetailsTabIndex = 0;
        private const int InputItemsTabIndex = 1;
        private const int SummarizedResultsTabIndex = 3;
        private readonly IEventAggregator _eventAggregator;
        private readonly IJobDetailsViewModelFactory _jobDetailsViewModelFactory;
        private readonly JobInputItemsViewModelFactory _jobInputItemsViewModelFactory;
        private readonly OptimizedResultsViewModelFactory _optimizedResultsViewModelFactory;
        private readonly SummarizedResultsViewModelFactory _summarizedResultsViewModelFactory;
        private readonly IApplicationTitle _applicationTitle;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaJob _job;
        private readonly CommandLineRunner _commandLineRunner;
        private TabJobDetailsViewModel _tabJobDetailsViewModel;
        private TabJobInputItemsViewModel _jobInputItemsViewModel;
        private TabOptimizedResultsViewModel _tabOptimizedResultsViewModel;
        private TabSummarizedResultsViewModel _tabSummarizedResultsViewModel;
        /// <summary>
        /// Each tab has a pair of flags. The Loading flag is set when creation is queued and is
        /// never cleared, so each factory runs at most once. The public Loaded flag tells bindings
        /// that the instance exists.
        /// </summary>
        private bool _isTabSummarizedResultsViewModelLoaded;
        private bool _isTabSummarizedResultsViewModelLoading;
        private bool _isTabOptimizedResultsViewModelLoaded;
        private bool _isTabOptimizedResultsViewModelLoading;
        private bool _isJobInputItemsViewModelLoaded;
        private bool _isJobInputItemsViewModelLoading;
        private bool _isTabJobDetailsViewModelLoaded;
        private bool _isTabJobDetailsViewModelLoading;

        public MainViewModel(IEventAggregator eventAggregator,
            IJobDetailsViewModelFactory jobDetailsViewModelFactory,
            JobInputItemsViewModelFactory jobInputItemsViewModelFactory,
            OptimizedResultsViewModelFactory optimizedResultsViewModelFactory,
            SummarizedResultsViewModelFactory summarizedResultsViewModelFactory,
            MenuFileViewModel menuFileViewModel,
            MenuHelpViewModel menuHelpViewModel,
            MenuManageViewModel menuManageViewModel,
            MenuEditViewModel menuEditViewModel,
            MenuPrintViewModel menuPrintViewModel,
            IApplicationTitle applicationTitle,
            MenuSettingsViewModel menuSettingsViewModel,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILorlaLiaJob job,
            CommandLineRunner commandLineRunner, 
            SalesBannerViewFactory salesBannerViewFactory,
            ExperimentalBannerViewFactory experimentalBannerViewFactory
            )
        {
            _eventAggregator = eventAggregator;
            _jobDetailsViewModelFactory = jobDetailsViewModelFactory;
            _jobInputItemsViewModelFactory = jobInputItemsViewModelFactory;
            _optimizedResultsViewModelFactory = optimizedResultsViewModelFactory;
            _summarizedResultsViewModelFactory = summarizedResultsViewModelFactory;
            _applicationTitle = applicationTitle;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _job = job;
            _commandLineRunner = commandLineRunner;
            MenuFileViewModel = menuFileViewModel;
            MenuPrintViewModel = menuPrintViewModel;
            MenuHelpViewModel = menuHelpViewModel;
            MenuManageViewModel = menuManageViewModel;
            MenuEditViewModel = menuEditViewModel;
            MenuSettingsViewModel = menuSettingsViewModel;
            SubscribeToEvents(eventAggregator);

            // None of these commands can be disabled, and only the mouse wheel command uses its
            // parameter.
            ChangeToJobDetailsTabCommand = new DelegateCommand<object>(x => ChangeToJobDetailsTab(), args => true);
            ChangeToInputItemsTabCommand = new DelegateCommand<object>(x => ChangeToInputItemsTab(), args => true);
            ChangeToOptimizationResultsTabCommand = new DelegateCommand<object>(x => ChangeToOptimizationResultsTab(),
                args => true);
            ChangeToSummarizedResultsTabCommand = new DelegateCommand<object>(x => ChangeToSummarizedResultsTab(),
                args => true);
            MassChangesCommand = new DelegateCommand<object>(obj => ShowMassChangesOptions(), x => true);
            ZoomInOnLayoutCommand = new DelegateCommand<object>(obj => HandleZoomInCommand(), x => true);
            ZoomOutOnLayoutCommand = new DelegateCommand<object>(obj => HandleZoomOutCommand(), x => true);
            // The parameter is expected to be the wheel event args, because the handler reads its
            // Delta.
            MouseWheelCommand =
                new DelegateCommand<object>(obj => HandleMouseWheelCommand(obj as MouseWheelEventArgs), x => true);
            DismissSaleMessageCommand = new DelegateCommand<object>(obj => HandleDismissSaleMessage(), x => true);
            // The banner starts visible and is hidden only by the dismiss command.
            ShowSaleBanner = true;

            // Moves TabIndex from 0 to 1, which also writes 1 to the job's selected tab and raises
            // the TabIndex notification.
            ChangeToInputItemsTab();

            SalesBannerViewModel = salesBannerViewFactory.SalesBannerViewModel;
            ExperimentalBannerViewModel = experimentalBannerViewFactory.ExperimentalBannerViewModel;
        }

        public DelegateCommand<object> ChangeToJobDetailsTabCommand { get; }
        public DelegateCommand<object> ChangeToInputItemsTabCommand { get; }
        public DelegateCommand<object> ChangeToOptimizationResultsTabCommand { get; }
        public DelegateCommand<object> ChangeToSummarizedResultsTabCommand { get; }
        public DelegateCommand<object> MassChangesCommand { get; }
        public DelegateCommand<object> ZoomInOnLayoutCommand { get; }
        public DelegateCommand<object> ZoomOutOnLayoutCommand { get; }
        public DelegateCommand<object> MouseWheelCommand { get; }
        public DelegateCommand<object> DismissSaleMessageCommand { get; private set; }

        public TabSummarizedResultsViewModel TabSummarizedResultsViewModel
        {
            get
            {
                // Creation is queued only when no instance exists, none has loaded and none is
                // pending.
                if (_tabSummarizedResultsViewModel == null && !IsTabSummarizedResultsViewModelLoaded &&
                    !_isTabSummarizedResultsViewModelLoading)
                {
                    // Set before queuing so that reads made before the queued action runs return
                    // null and do not queue a second creation.
                    _isTabSummarizedResultsViewModelLoading = true;
                    IsTabSummarizedResultsViewModelLoaded = false;
                    // ContextIdle runs after pending input, render and background work, so the
                    // window can appear before this tab is built.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _tabSummarizedResultsViewModel = _summarizedResultsViewModelFactory.Create();
                        IsTabSummarizedResultsViewModelLoaded = true;
                        // Makes bindings read the property again, and this time it returns the new
                        // instance.
                        this.OnThePropertyChanged(x => x.TabSummarizedResultsViewModel);
                        // Every completion calls this, and its reads of the other tab properties
                        // start any creation that has not been queued yet.
                        RunLogicThatDependsOnViewsBeingLoaded();
                    }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                }

                // Null until the queued creation has run.
                return _tabSummarizedResultsViewModel;
            }
        }

        public bool IsTabSummarizedResultsViewModelLoaded
        {
            get => _isTabSummarizedResultsViewModelLoaded;
            private set
            {
                _isTabSummarizedResultsViewModelLoaded = value;
                this.OnThePropertyChanged(x => IsTabSummarizedResultsViewModelLoaded);
            }
        }

        public TabOptimizedResultsViewModel TabOptimizedResultsViewModel
        {
            get
            {
                // Same lazy pattern as the summarized results tab, using the optimized results
                // factory.
                if (_tabOptimizedResultsViewModel == null && !IsTabOptimizedResultsViewModelLoaded &&
                    !_isTabOptimizedResultsViewModelLoading)
                {
                    _isTabOptimizedResultsViewModelLoading = true;
                    IsTabOptimizedResultsViewModelLoaded = false;
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _tabOptimizedResultsViewModel = _optimizedResultsViewModelFactory.Create();
                        IsTabOptimizedResultsViewModelLoaded = true;
                        this.OnThePropertyChanged(x => x.TabOptimizedResultsViewModel);
                        RunLogicThatDependsOnViewsBeingLoaded();
                    }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                }

                return _tabOptimizedResultsViewModel;
            }
        }

        public bool IsTabOptimizedResultsViewModelLoaded
        {
            get => _isTabOptimizedResultsViewModelLoaded;
            private set
            {
                _isTabOptimizedResultsViewModelLoaded = value;
                this.OnThePropertyChanged(x => IsTabOptimizedResultsViewModelLoaded);
            }
        }

        public TabJobInputItemsViewModel JobInputItemsViewModel
        {
            get
            {
                // Same lazy pattern, using the input items factory.
                if (_jobInputItemsViewModel == null && !IsJobInputItemsViewModelLoaded && !_isJobInputItemsViewModelLoading)
                {
                    _isJobInputItemsViewModelLoading = true;
                    IsJobInputItemsViewModelLoaded = false;
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var jobInputItemsViewModel = _jobInputItemsViewModelFactory.Create();
                        _jobInputItemsViewModel = jobInputItemsViewModel;
                        IsJobInputItemsViewModelLoaded = true;
                        this.OnThePropertyChanged(x => x.JobInputItemsViewModel);
                        RunLogicThatDependsOnViewsBeingLoaded();
                    }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                }

                return _jobInputItemsViewModel;
            }
        }

        public bool IsJobInputItemsViewModelLoaded
        {
            get => _isJobInputItemsViewModelLoaded;
            private set
            {
                _isJobInputItemsViewModelLoaded = value;
                this.OnThePropertyChanged(x => IsJobInputItemsViewModelLoaded);
            }
        }

        public TabJobDetailsViewModel TabJobDetailsViewModel
        {
            get
            {
                // Same lazy pattern, using the job details factory.
                if (_tabJobDetailsViewModel == null && !IsTabJobDetailsViewModelLoaded && !_isTabJobDetailsViewModelLoading)
                {
                    _isTabJobDetailsViewModelLoading = true;
                    IsTabJobDetailsViewModelLoaded = false;
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _tabJobDetailsViewModel = _jobDetailsViewModelFactory.Create();
                        IsTabJobDetailsViewModelLoaded = true;
                        this.OnThePropertyChanged(x => x.TabJobDetailsViewModel);
                        RunLogicThatDependsOnViewsBeingLoaded();
                    }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                }

                return _tabJobDetailsViewModel;
            }
        }

        public bool IsTabJobDetailsViewModelLoaded
        {
            get => _isTabJobDetailsViewModelLoaded;
            private set
            {
                _isTabJobDetailsViewModelLoaded = value;
                this.OnThePropertyChanged(x => IsTabJobDetailsViewModelLoaded);
            }
        }

        public MenuFileViewModel MenuFileViewModel { get; }
        public MenuPrintViewModel MenuPrintViewModel { get; }
        public MenuHelpViewModel MenuHelpViewModel { get; }
        public MenuManageViewModel MenuManageViewModel { get; }
        public MenuSettingsViewModel MenuSettingsViewModel { get; }
        public MenuEditViewModel MenuEditViewModel { get; }

        public SalesBannerViewModel SalesBannerViewModel { get; }

        public ExperimentalBannerViewModel ExperimentalBannerViewModel { get; }

        /// <summary>
        /// Computed on every read. UpdateProgramTitle only raises the notification so that bindings
        /// fetch a fresh value.
        /// </summary>
        public string ProgramTitle => _applicationTitle.GetTitle();


        public int TabIndex
        {
            get => _tabIndex;
            set
            {
                // Setting the current index again does nothing, so the job is not rewritten and no
                // notification is raised.
                if (_tabIndex == value)
                    return;

                _tabIndex = value;
                // Every tab switch passes through here, so the job's selected tab always matches
                // the window's tab.
                _job.SelectedTab.Index = value;
                this.OnThePropertyChanged(x => TabIndex);
            }
        }
        /// <summary>
        /// ShowSaleBanner does not notify on its own, so the notification is raised here by hand.
        /// </summary>
        private void HandleDismissSaleMessage()
        {
            ShowSaleBanner = false;
            this.OnThePropertyChanged(m => m.ShowSaleBanner);
        }

        /// <summary>
        /// Each tab's creation runs at most once, and only the completion that creates the last of
        /// the four sees all four non-null. The getters run first, so a tab not yet requested gets
        /// queued and the check stops at null.
        /// </summary>
        private void RunLogicThatDependsOnViewsBeingLoaded()
        {
            if (TabJobDetailsViewModel != null && JobInputItemsViewModel != null && TabOptimizedResultsViewModel != null &&
                TabSummarizedResultsViewModel != null)
            {
                _commandLineRunner.Execute();
            }
        }

        /// <summary>
        /// Zoom requests on other tabs are ignored. The event carries a null payload.
        /// </summary>
        private void HandleZoomInCommand()
        {
            if (TabIndex != OptimizationResultsTabIndex)
                return;

            _eventAggregator.GetEvent<RequestOptimizationDiagramZoomInEvent>().Publish(null);
        }

        private void HandleZoomOutCommand()
        {
            if (TabIndex != OptimizationResultsTabIndex)
                return;

            _eventAggregator.GetEvent<RequestOptimizationDiagramZoomOutEvent>().Publish(null);
        }

        /// <summary>
        /// The wheel zooms only while either Ctrl key is held. A Delta of 120 zooms in, and -120,
        /// or 0, zooms out.
        /// </summary>
        private void HandleMouseWheelCommand(MouseWheelEventArgs e)
        {
            if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                return;

            if (e.Delta > 0)
                HandleZoomInCommand();
            else
                HandleZoomOutCommand();
        }

        private void SubscribeToEvents(IEventAggregator eventAggregator)
        {
            // The summarized results, input items and optimization results requests switch to
            // their fixed tabs, and a request to show excluded items also opens input items.
            eventAggregator.GetEvent<RequestChangeToSummarizeResultsTabEvent>()
               .Subscribe(tab => { ChangeToSummarizedResultsTab(); });

            eventAggregator.GetEvent<RequestChangeToInputItemsTabEvent>()
               .Subscribe(tab => { ChangeToInputItemsTab(); });

            eventAggregator.GetEvent<RequestShowExcludedInputItemsEvent>()
               .Subscribe(tab => { ChangeToInputItemsTab(); });

            eventAggregator.GetEvent<RequestChangeToOptimizationResultsTabEvent>()
                .Subscribe(tab => { ChangeToOptimizationResultsTab(); });

            // A change to save state or optimization settings refreshes the title.
            eventAggregator.GetEvent<NotifyJobFileSaveStateChanged>()
                .Subscribe(b => { UpdateProgramTitle(); });
            
            // The published index is assigned directly with no range check.
            eventAggregator.GetEvent<RequestSwitchSelectedTabOnJob>()
                .Subscribe(ChangeToTabAtIndex);

            eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>()
               .Subscribe(x => UpdateProgramTitle());
        }

        private void ChangeToTabAtIndex(int index)
        {
            TabIndex = index;
        }

        private void ChangeToSummarizedResultsTab()
        {
            TabIndex = SummarizedResultsTabIndex;
        }

        private void ChangeToInputItemsTab()
        {
            TabIndex = InputItemsTabIndex;
        }

        private void ChangeToOptimizationResultsTab()
        {
            TabIndex = OptimizationResultsTabIndex;
        }

        private void ChangeToJobDetailsTab()
        {
            TabIndex = JobDetailsTabIndex;
        }
        
        private void UpdateProgramTitle()
        {
            this.OnThePropertyChanged(x => ProgramTitle);
        }

        private void ShowMassChangesOptions()
        {
            _eventAggregator.GetEvent<DisplayMassChangesOptions>().Publish(null);
        }

        /// <summary>
        /// Builds a new brush on every read. Alpha takes precedence over experimental features, and
        /// otherwise the background is light grey. Nothing in this class raises a change
        /// notification for this property.
        /// </summary>
        public SolidColorBrush MenuBackgroundColor
        {
            get
            {
                if (_lorlaLiaEnvironment.IsAlphaActive)
                    return new SolidColorBrush(Colors.Tomato);

                if (_lorlaLiaEnvironment.IsExperimentalFeaturesEnabled)
                    return new SolidColorBrush(Color.FromRgb(172, 238, 187));

                return new SolidColorBrush(Color.FromRgb(240,240, 240));
            }
        }

        /// <summary>
        /// A plain auto-property whose setter does not notify.
        /// </summary>
        public bool ShowSaleBanner { get; set; }
    }
}
