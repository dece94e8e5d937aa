/*
 * Builds and shows the results summary for one optimized job, and runs the actions offered on that
 * screen. The constructor creates five commands and hooks the job's PropertyChanged event, then
 * calls UpdateStats. UpdateStats asks OptimizeResultsSummary to regenerate ResourceResults from
 * the controller and job; the same call returns the pre-tax total through an out parameter. Tax
 * and grand totals are worked out from that stored total each time they are read. Re-optimizing
 * and adding pieces only publish aggregator events, while CSV export and PDF invoice printing
 * write files directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.IO;
using System.ComponentModel;
using LorlaLiaDL;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Telerik.Windows.Controls.Charting;
using LorlaLia.Classes;
using LorlaLia.Reporting;
using LorlaLia.EventAgregator;
using System.Diagnostics;
using LorlaLia.Properties;



namespace LorlaLia.Forms.ViewModels
{
    /// <summary>
    /// Most read-only properties are computed on every read, so the view sees new values only after
    /// UpdateStats raises change notifications.
    /// </summary>
    public class SummarizedResultsViewModel : ViewModelBase
    {
        #region Private Members
        private readonly IJob _Job;
        private readonly IOptimizeController _OptimizeController;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds the summary rows; UpdateStats replaces the whole collection rather than editing
        /// it.
        /// </summary>
        private ObservableCollection<OptimizeResultsSummaryItem> _resourceResults;

        private Visibility _displayMoreInputPiecesRequired;
        private Visibility _displayReoptimizationRequired;
        /// <summary>
        /// Set only through the out parameter in UpdateStats; TotalExclTax, TotalTaxAmount and
        /// TotalInclTax all derive from it.
        /// </summary>
        private decimal _totalCostExclTax;
        private PieSeriesDefinition _pieSeries;
        #endregion

        #region public Commands
        public DelegateCommand<object> ResourcesExportCSVCommand { get; private set; }
        public DelegateCommand<object> ResourcesPrintInvoiceCommand { get; private set; }
        public DelegateCommand<object> ResetListviewColumnWidthsCommand { get; private set; }
        public DelegateCommand<object> ReOptimizeCommand { get; private set; }
        public DelegateCommand<object> AddInputPiecesCommand { get; private set; }
        #endregion

        #region Contructor

        /// <summary>
        /// The commands must be created before UpdateStats runs, because UpdateStats calls
        /// RaiseCanExecuteChanged on ResourcesExportCSVCommand and would hit a null reference
        /// otherwise.
        /// </summary>
        public SummarizedResultsViewModel(IJob j, IOptimizeController oc, IOptimizeEvents e, IEventAggregator eventAggregator)
        {
            this._Job = j;
            this._OptimizeController = oc;
            this._eventAggregator = eventAggregator;
            // Lets a finished optimization refresh the summary through job_PropertyChanged.
            this._Job.PropertyChanged += new PropertyChangedEventHandler(job_PropertyChanged);

            ResourcesExportCSVCommand = new DelegateCommand<object>(ExportResults, canExecuteTrue);
            // Printing stays disabled while there are no summary rows.
            ResourcesPrintInvoiceCommand = new DelegateCommand<object>(PrintResults, canExecuteResultsExist);
            ResetListviewColumnWidthsCommand = new DelegateCommand<object>(ResetListViewColumnWidths, canExecuteResetListViewColumnWidths);
            ReOptimizeCommand = new DelegateCommand<object>(ReOptimize, canExecuteReOptimize);
            AddInputPiecesCommand = new DelegateCommand<object>(AddInputPieces, canExecuteAddInputPieces);

            // Fills ResourceResults and the totals so the screen has data before any event
            // arrives.
            UpdateStats(null);
        }
        #endregion

        /// <summary>
        /// Reacts only to "ResultsCalculated", and only while the job reports its optimization as
        /// dirty; every other property change is ignored.
        /// </summary>
        private void job_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.ToString() == "ResultsCalculated")
            {
                if (_Job.IsOptimizationDirty)
                {
                    // Empties the collection the view is bound to before UpdateStats assigns the
                    // regenerated one.
                    _resourceResults.Clear();
                    UpdateStats(null);
                }
            }
        }

        private bool canExecuteTrue(object o) { return true; }
        /// <summary>
        /// Read when the command is queried, so it reflects ResourceResults at that moment.
        /// </summary>
        private bool canExecuteResultsExist(object o) { return ResourceResults.Count > 0; }
        private bool canExecuteResetListViewColumnWidths(object o) { return true; }
        private bool canExecuteReOptimize(object o) { return true; }
        private bool canExecuteAddInputPieces(object o) { return true; }

        /// <summary>
        /// The setter is private and raises PropertyChanged only when the value actually changes.
        /// </summary>
        public System.Windows.Visibility DisplayMoreInputPiecesRequired
        {
            get { return _displayMoreInputPiecesRequired; }
            private set
            {
                if (_displayMoreInputPiecesRequired != value)
                {
                    _displayMoreInputPiecesRequired = value;
                    OnPropertyChanged("DisplayMoreInputPiecesRequired");
                }
            }
        }
        public System.Windows.Visibility DisplayReoptimizationRequired
        {
            get { return _displayReoptimizationRequired; }
            private set
            {
                if (_displayReoptimizationRequired != value)
                {
                    _displayReoptimizationRequired = value;
                    OnPropertyChanged("DisplayReoptimizationRequired");
                }
            }
        }
        /// <summary>
        /// Passes the job's flag through and raises no notification of its own.
        /// </summary>
        public bool IsOptimizationDirty { get { return _Job.IsOptimizationDirty; } }
        /// <summary>
        /// Reads the setting on every get, so a settings change appears only after a refresh such
        /// as the OnPropertyChanged("") sent from UpdateStats.
        /// </summary>
        public Visibility Tax1Visibility
        {
            get
            {
                if (!LorlaLiaSettings.Settings.TaxChargeApply)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// Keeps the two prompts mutually exclusive: with zero pieces the add-pieces prompt shows
        /// and the re-optimize prompt collapses, and with one or more pieces it is the other way
        /// round.
        /// </summary>
        private void Update_Optimization_Button_Display(object val)
        {
            if (_Job.Pieces.Count <= 0)
            {
                DisplayMoreInputPiecesRequired = Visibility.Visible;
                DisplayReoptimizationRequired = Visibility.Collapsed;
            }
            else
            {
                DisplayMoreInputPiecesRequired = Visibility.Collapsed;
                DisplayReoptimizationRequired = Visibility.Visible;
            }
        }

        #region ListView Accessors
        /// <summary>
        /// Column widths are read and written straight through LorlaLiaSettings.Settings, so the view
        /// model holds no copy. Each setter raises PropertyChanged even when the value is
        /// unchanged.
        /// </summary>
        public double ResourceNameColumnWidth
        {
            get { return LorlaLiaSettings.Settings.ResourceListViewResourceNameColumnWidth; }
            set
            {
                LorlaLiaSettings.Settings.ResourceListViewResourceNameColumnWidth = value;
                OnPropertyChanged("ResourceNameColumnWidth");
            }
        }

        public double ResourcePricePerUnitColumnWidth
        {
            get { return LorlaLiaSettings.Settings.ResourceListViewResourceNameColumnWidth; }
            set
            {
                LorlaLiaSettings.Settings.ResourceListViewResourceNameColumnWidth = value;
                OnPropertyChanged("ResourcePricePerUnitColumnWidth");
            }
        }

        public double ResourceUnitDescriptionColumnWidth
        {
            get { return LorlaLiaSettings.Settings.ResourceListViewUnitDescriptionColumnWidth; }
            set
            {
                LorlaLiaSettings.Settings.ResourceListViewUnitDescriptionColumnWidth = value;
                OnPropertyChanged("ResourceUnitDescriptionColumnWidth");
            }
        }

        public double ResourceUnitsColumnWidth
        {
            get { return LorlaLiaSettings.Settings.ResourceListViewUnitsColumnWidth; }
            set
            {
                LorlaLiaSettings.Settings.ResourceListViewUnitsColumnWidth = value;
                OnPropertyChanged("ResourceUnitsColumnWidth");
            }
        }

        public double ResourceLinePriceColumnWidth
        {
            get { return LorlaLiaSettings.Settings.ResourceListViewLinePriceColumnWidth; }
            set
            {
                LorlaLiaSettings.Settings.ResourceListViewLinePriceColumnWidth = value;
                OnPropertyChanged("ResourceLinePriceColumnWidth");
            }
        }

        /// <summary>
        /// Formats the job's values as strings on every read, using the current culture for the
        /// date and numbers.
        /// </summary>
        public string JobDateRequired { get { return _Job.JobDateRequired.ToShortDateString(); } }
        public string JobInputtedSQM { get { return _Job.GetTotalSqm.ToString(); } }
        public string JobNumberInputPieces { get { return _Job.GetTotalNoPieces.ToString(); } }
        public string JobReference { get { return _Job.JobReference; } }
        public string OptimizationTotalEdgingLength { get { return _Job.GetTotalEdging.ToString(); } }
        public PieSeriesDefinition PieSeries { get { return _pieSeries; } }

        /// <summary>
        /// Returns a new filtered list on each read that holds only rows of type SummarizedResults,
        /// so adding to or removing from it does not change ResourceResults.
        /// </summary>
        public List<OptimizeResultsSummaryItem> UtilizationResults
        {
            get
            {
                List<OptimizeResultsSummaryItem> ir = (from o in ResourceResults
                                                       where o.ItemType == OptimizeResultsSummaryItem.ResultSummaryItemType.SummarizedResults
                                                       select o).ToList();
                return ir;
            }
        }

        public ObservableCollection<OptimizeResultsSummaryItem> ResourceResults
        {
            get { return _resourceResults; }
            // Also signals DisplayMoreInputPiecesRequired, so bindings re-read that property
            // whenever the rows are replaced.
            private set
            {
                if (_resourceResults != value)
                {
                    _resourceResults = value;
                    OnPropertyChanged("ResourceResults");
                    OnPropertyChanged("DisplayMoreInputPiecesRequired");
                }
            }
        }
        public string TaxName { get { return LorlaLiaSettings.Settings.TaxName; } }
        public decimal TotalExclTax { get { return _totalCostExclTax; } }
        /// <summary>
        /// Reads the controller's flag live each time the property is read.
        /// </summary>
        public Visibility PiecesNotPlacedWarning
        {
            get
            {
                if (_OptimizeController.CannotPlacePiecesWarning)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Worked example: with TotalExclTax 200 and TaxPercentage 0.15, TotalTaxAmount is 30 and
        /// TotalInclTax is 230.
        /// </summary>
        public decimal TotalInclTax { get { return TotalExclTax + TotalTaxAmount; } }
        /// <summary>
        /// The percentage setting is applied as a plain multiplier. The tax is computed whether or
        /// not TaxChargeApply is set, because that setting only drives Tax1Visibility.
        /// </summary>
        public decimal TotalTaxAmount { get { return (_totalCostExclTax * LorlaLiaSettings.Settings.TaxPercentage); } }
        #endregion


        private void ReOptimize(object o)
        {
            // Leaves the actual re-run to whichever subscriber handles OptimizerReRunEvent.
            this._eventAggregator.GetEvent<OptimizerReRunEvent>().Publish(false);
        }

        /// <summary>
        /// Each assignment goes through its property setter, so settings are updated and bindings
        /// are notified one column at a time.
        /// </summary>
        private void ResetListViewColumnWidths(object o)
        {
            ResourceNameColumnWidth = 150;
            ResourcePricePerUnitColumnWidth = 100;
            ResourceUnitDescriptionColumnWidth = 150;
            ResourceUnitsColumnWidth = 70;
            ResourceLinePriceColumnWidth = 100;
        }

        private void PrintResults(object o)
        {
            // Writes the invoice under the TEMP folder's LorlaLia subfolder and creates that folder
            // on first use.
            string localFolder = Environment.GetEnvironmentVariable("TEMP") + "\\LorlaLia\\";
            if (!Directory.Exists(localFolder)) 
            {      
                DirectoryInfo di = Directory.CreateDirectory(localFolder);
            }
            // Joins the current year, month, day, hour, minute and second, each zero-padded.
            string fileName = System.DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            string sPath = localFolder + fileName + ".pdf";

            PrintFactory printFactory = new PrintFactory();
            // Passes the current rows, the job and the pre-tax total into the invoice report
            // through FillMissingValues.
            ReportType report = new ReportType(ReportCategories.REPORT_JOB_INVOICE, Enums.ReportCategory.Report, new FillMissingValues(_resourceResults, _Job, TotalExclTax), 1);
            ReportBase rb = report.Report;
            printFactory.RunReport(rb);

            // The report must be run before RunFinalize produces the stream that is written to the
            // file.
            FileStream sw = new FileStream(sPath, FileMode.Create);
            printFactory.RunFinalize().WriteTo(sw);
            sw.Close();

            try
            {
                //process the pdf.    
                Process myProcess = new Process();
                // Starting a process on the file path hands the PDF to the application the shell
                // has registered for it.
                myProcess.StartInfo.FileName = sPath;
                myProcess.Start();
            }
            catch (Exception)
            {
                //pdf can't open.  
                MessageBoxResult _requestWIP = MessageBox.Show(Properties.Resources.CanNotOpenReport);
            }

            // Requests that the window close whether or not the PDF opened.
            CloseWindow = true;
            
        }

        private void ExportResults(object o)
        {
            System.Windows.Forms.SaveFileDialog exportFile = new System.Windows.Forms.SaveFileDialog();
            exportFile.Filter = LorlaLia.Properties.Resources.CSVFile + " (.csv)|*.csv";
            exportFile.DefaultExt = ".csv";
            exportFile.OverwritePrompt = true;
            // Cancelling or closing the dialog ends the export with nothing written.
            if (exportFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                LorlaLiaDL.Export.Optimization.CsvOptimizeResultsSummaryItemWriter csvWriter = new LorlaLiaDL.Export.Optimization.CsvOptimizeResultsSummaryItemWriter(exportFile.FileName, true, true, '"', ',');
                LorlaLiaDL.Export.Optimization.OptimizeResultsSummaryItemExporter expo = new LorlaLiaDL.Export.Optimization.OptimizeResultsSummaryItemExporter(csvWriter);
                // Exports every row in ResourceResults, not only the rows that UtilizationResults
                // returns.
                expo.Export(ResourceResults);
            }
            catch (Exception ex)
            {
                // Any exception from writing is shown with its message, and the screen stays as it
                // was.
                MessageBoxResult _requestWIP = MessageBox.Show(ex.Message, LorlaLia.Properties.Resources.ExportError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The final empty property name tells WPF bindings that every property on this object may
        /// have changed.
        /// </summary>
        private void OnPropertyChanged()
        {
            OnPropertyChanged("JobDateRequired");
            OnPropertyChanged("ResourceResults");
            OnPropertyChanged("JobReference");
            OnPropertyChanged("JobInputtedSQM");
            OnPropertyChanged("JobNumberInputPieces");
            OnPropertyChanged("TotalEdgingLength");
            OnPropertyChanged("ResourceTotalUtilizationCost");
            OnPropertyChanged("");
        }

        private void AddInputPieces(object o)
        {
            // Switches the main view to tab index 1 first, then publishes the request to add an
            // input piece.
            _eventAggregator.GetEvent<MainViewTabSetEvent>().Publish(1);
            _eventAggregator.GetEvent<InputPieceAddEvent>().Publish(null);
        }

        /// <summary>
        /// Also called from outside this class to refresh the summary. The export and print
        /// commands' CanExecute is re-raised here.
        /// </summary>
        public void UpdateStats(object obj)
        {
            ResourceResults = LorlaLiaDL.OptimizeResultsSummary.GenerateSummarizedResults(_OptimizeController, _Job, out _totalCostExclTax);
            OnPropertyChanged();
            ResourcesExportCSVCommand.RaiseCanExecuteChanged();
            ResourcesPrintInvoiceCommand.RaiseCanExecuteChanged();
        }
    }
}
