/*
 * Keeps the text and counts shown in the results summary bar in step with optimizer events
 * received through the Prism event aggregator. A results-changed event copies job totals into
 * properties and builds labelled strings from them. A material-tab selection looks up that
 * material's sheet and turns its sizes into unit-aware text. A layout selection only toggles
 * whether the selected-sheet part is visible. A clear event zeroes the totals and hides that part.
 * Each handler ends with one refresh call, and a unit change replays the last tab selection so the
 * dimensions are rebuilt.
 */
using System;
using System.Linq;

using Microsoft.Practices.Prism.Events;

using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// All state is set from event handlers. Nothing is computed at construction, so the properties
    /// keep their default values until the first event arrives.
    /// </summary>
    public class TabOptimizedResultsSummaryBarViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolves a result's MaterialUid to the sheet material that supplies its name, size and
        /// thickness.
        /// </summary>
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;

        private readonly IConvertMeasurementToText _convertMeasurementToText;
        /// <summary>
        /// The last material-tab selection, which may be null. A measurement change replays it to
        /// rebuild the dimension text.
        /// </summary>
        private IOptimizerResultsForMaterial _selectedOptimizerResult;
        private bool _selectedSheetSummaryVisibility;

        /// <summary>
        /// The five subscriptions below are the only way the bar's properties change.
        /// </summary>
        public TabOptimizedResultsSummaryBarViewModel(IEventAggregator eventAggregator,
                                                      IMaterials<ISheetMaterial> sheetMaterials,
                                                      IConvertMeasurementToText convertMeasurementToText)
        {
            _sheetMaterials = sheetMaterials;

            _convertMeasurementToText = convertMeasurementToText;

            eventAggregator.GetEvent<NotifyMeasurementChanged>()
                .Subscribe(UpdateSelectedSheetMaterialMeasurements);

            eventAggregator.GetEvent<NotifyOptimizationSelectedLayoutChanged>()
                .Subscribe(OptimizationSelectedLayoutChanged);

            eventAggregator.GetEvent<NotifyOptimizationResultsClear>()
                .Subscribe(ShowResultsCatergoryItems);

            eventAggregator.GetEvent<NotifyOptimizerResultsChanged>()
                .Subscribe(NotifyJobOptimizerHasChanged);

            eventAggregator.GetEvent<RenderedOptimizedMaterialSelectionChangedEvent>()
               .Subscribe(OptimizationSelectedLayoutTabChanged);
        }

        /// <summary>
        /// Runs when results are cleared: it zeroes every numeric total, hides the selected-sheet
        /// summary and asks the view to re-read everything.
        /// </summary>
        private void ShowResultsCatergoryItems(object obj)
        {
            PiecesNotPlacedWarning = false;
            TotalNumberOfSheetMaterialTypesUsed = 0;
            TotalNumberOfSheetsForJob = 0;
            TotalNumberOfUniqueLayouts = 0;
            TotalJobWastagePercentage = 0;

            ResetSelectedMaterial();
            RefreshDisplayDetails();
        }

        /// <summary>
        /// Only decides visibility; the selected-sheet texts themselves are filled in by the
        /// material-tab handler.
        /// </summary>
        private void OptimizationSelectedLayoutChanged(
            IUniqueOptimizedSheet selectedOptimizedSheet)
        {
            if (selectedOptimizedSheet == null)
                ResetSelectedMaterial();
            else
                ShowSelectedMaterialItems();
        }

        private void ShowSelectedMaterialItems()
        { SelectedSheetSummaryVisibility = true; }

        private void ResetSelectedMaterial()
        { SelectedSheetSummaryVisibility = false; }

        public bool PiecesNotPlacedWarning { get; private set; }

        public long TotalNumberOfSheetMaterialTypesUsed { get; private set; }

        public string SheetMaterialTypesUsed { get; private set; }

        public long TotalNumberOfSheetsForJob { get; private set; }

        public long TotalNumberOfUniqueLayouts { get; private set; }

        public double TotalJobWastagePercentage { get; private set; }

        /// <summary>
        /// Unlike the auto-properties around it, this setter raises its own notification, so
        /// visibility updates take effect immediately.
        /// </summary>
        public bool SelectedSheetSummaryVisibility
        {
            get { return _selectedSheetSummaryVisibility; }

            private set
            {
                _selectedSheetSummaryVisibility = value;

                OnPropertyChanged(() => SelectedSheetSummaryVisibility);
            }
        }

        public string SelectedSheetMaterialName { get; private set; }

        public long SelectedSheetMaterialTotalNoSheets { get; private set; }

        public string SelectedSheetMaterialLength { get; private set; }

        public string SelectedSheetMaterialWidth { get; private set; }

        public string SelectedSheetMaterialThickness { get; private set; }

        public string UniqueLayouts
        {
            get;  private set;
        }

        public string JobWastagePercentage
        {
            get; private set;
        }

        public string TotalPanels { get; private set; }

        public string TotalNoSheets { get; private set; }

        public string SheetMaterialLength { get; private set; }
        
        public string SheetMaterialWidth { get; private set; }

        public string SheetMaterialThickness { get; private set; }

        /// <summary>
        /// The numeric totals are assigned first because the label strings below format those
        /// just-stored values.
        /// </summary>
        private void NotifyJobOptimizerHasChanged(IProcessedJobResultsHolder processedJobResultsHolder)
        {
            // Inverted so the warning is true exactly when some piece could not be placed.
            PiecesNotPlacedWarning = !processedJobResultsHolder.AllPiecesWerePlaced;

            TotalNumberOfSheetMaterialTypesUsed =
                processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.Count();

            TotalNumberOfUniqueLayouts = 
                processedJobResultsHolder.UniqueOptimizedSheets.Count();

            TotalNumberOfSheetsForJob = 
                processedJobResultsHolder.UsageStatistics.SheetsTotal;

            TotalJobWastagePercentage = 
                processedJobResultsHolder.UsageStatistics.SheetWastagePercentage;

            // With 3 unique layouts this produces the UniqueLayouts resource text, then the
            // separator, then "3".
            UniqueLayouts = string.Format("{0}{1}{2}", Resources.UniqueLayouts, Resources.Separator, TotalNumberOfUniqueLayouts);

            // The percentage is formatted with the default double formatting, so it is not rounded
            // here.
            JobWastagePercentage = string.Format("{0}{1}{2}", Resources.JobWastage, Resources.Separator, TotalJobWastagePercentage);

            SheetMaterialTypesUsed = string.Format("{0}{1}{2}", Resources.TotalSheetMaterials, Resources.Separator, TotalNumberOfSheetMaterialTypesUsed);

            // If UsageStatistics is null, the placed-piece count formats as empty text, leaving
            // the label ending at the separator.
            TotalPanels = string.Format("{0}{1}{2}", Resources.TotalPieces, Resources.Separator, processedJobResultsHolder.UsageStatistics?.NumberOfPlacedPieces);

            // One refresh after all assignments, since the auto-properties set above raise no
            // notification of their own.
            RefreshDisplayDetails();
        }

        /// <summary>
        /// Passes an empty property name as a single catch-all notification after a batch of
        /// updates.
        /// </summary>
        private void RefreshDisplayDetails()
        { OnPropertyChanged(""); }

        /// <summary>
        /// Runs when a material tab is selected, and is also called again when the measurement unit
        /// changes.
        /// </summary>
        private void OptimizationSelectedLayoutTabChanged(IOptimizerResultsForMaterial selectedMaterialHolder)
        {
            _selectedOptimizerResult = selectedMaterialHolder;

            // A null selection is still stored but leaves the earlier selected-sheet texts
            // unchanged.
            if(_selectedOptimizerResult == null) return;

            var sheetMaterial = _sheetMaterials.GetMaterialByUID(_selectedOptimizerResult.MaterialUid);

            SelectedSheetMaterialName = sheetMaterial.Name;

            SelectedSheetMaterialTotalNoSheets = _selectedOptimizerResult.Occurances;

            // Length, thickness and width are stored as text through the converter, so they follow
            // whatever unit it currently uses.
            SelectedSheetMaterialLength = _convertMeasurementToText.ConvertBaseMeasureToString(sheetMaterial.Size.Length);

            SelectedSheetMaterialThickness = _convertMeasurementToText.ConvertBaseMeasureToString(sheetMaterial.Thickness);

            SelectedSheetMaterialWidth = _convertMeasurementToText.ConvertBaseMeasureToString(sheetMaterial.Size.Width);

            // Puts a line break between the label and the value so the dimension shows on two
            // lines.
            SheetMaterialLength = Resources.Length + Resources.Separator + Environment.NewLine + SelectedSheetMaterialLength;

            SheetMaterialWidth = Resources.Width + Resources.Separator + Environment.NewLine + SelectedSheetMaterialWidth;

            SheetMaterialThickness = Resources.Thickness + Resources.Separator + Environment.NewLine + SelectedSheetMaterialThickness;

            // For a material used on 4 sheets, this gives the NumberOfSheets text, then the
            // separator, then "4".
            TotalNoSheets = string.Format("{0}{1}{2}", Resources.NumberOfSheets, Resources.Separator, SelectedSheetMaterialTotalNoSheets);

            RefreshDisplayDetails();
      }

        /// <summary>
        /// Ignores the new measurement argument and replays the stored selection so the converter
        /// rebuilds the dimension text. Nothing changes if no material has been selected.
        /// </summary>
        private void UpdateSelectedSheetMaterialMeasurements(IApplicationMeasurement currentMeasurement)
        { OptimizationSelectedLayoutTabChanged(_selectedOptimizerResult); }
    }
}
