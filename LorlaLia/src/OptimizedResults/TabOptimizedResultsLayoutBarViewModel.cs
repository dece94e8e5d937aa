/*
 * Formats the selected cutting layout's figures into labelled text lines for display. Three
 * aggregated events drive one handler: a layout selection stores the sheet and rebuilds every
 * line, a results clear passes null to hide the details, and a measurement change replays the
 * stored sheet so lengths are reformatted in the new unit. The stored sheet is shared with the
 * blade lookup, so it must be assigned before any line is built. A command publishes a request to
 * show the blade thickness setting.
 */
using System;
using System.Linq;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults {
	public class TabOptimizedResultsLayoutBarViewModel : ViewModelBase {
		private readonly IConvertMeasurementToText _convertMeasurementToText;
		private readonly ISettingsOptimizer _settingsOptimizer;
		/// <summary>
		/// Last selected layout. It is null when nothing is selected or the results were cleared,
		/// and it is reused when the measurement unit changes.
		/// </summary>
		private IUniqueOptimizedSheet _uniqueOptimizedSheet;
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

		public TabOptimizedResultsLayoutBarViewModel(IEventAggregator eventAggregator,
			IConvertMeasurementToText convertMeasurementToText, ISettingsOptimizer settingsOptimizer,
			ILorlaLiaEnvironment lorlaLiaEnvironment) {
			_convertMeasurementToText = convertMeasurementToText;
			_settingsOptimizer = settingsOptimizer;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;

			eventAggregator.GetEvent<NotifyOptimizationSelectedLayoutChanged>().Subscribe(
				OnNotifyOptimizationSelectedLayoutChanged);
			eventAggregator.GetEvent<NotifyOptimizationResultsClear>().Subscribe(OnNotifyOptimizationResultsClear);
			// The new measurements passed with the event are ignored; the text is rebuilt through
			// the converter instead.
			eventAggregator.GetEvent<NotifyMeasurementChanged>().Subscribe(
				measurements => OnNotifyOptimizationSelectedLayoutChanged(_uniqueOptimizedSheet));

			// The command can always execute and publishes the request with a null payload.
			OptimizationSettingsBladeThicknessCommand = new DelegateCommand<object>(
				args => OptimizationSettingsBladeThicknessCommandExecute(eventAggregator), args => true);
		}

		private void OptimizationSettingsBladeThicknessCommandExecute(IEventAggregator eventAggregator) {
			eventAggregator.GetEvent<RequestShowBladeThickness>().Publish(null);
		}

		private void OnNotifyOptimizationResultsClear(object obj) {
			OnNotifyOptimizationSelectedLayoutChanged(null);
		}

		public DelegateCommand<object> OptimizationSettingsBladeThicknessCommand { get; private set; }

		public bool LayoutDetailsVisible { get; private set; }
		public string SelectedUniqueLayoutCutLength { get; private set; }
		public string BladeThickness { get; private set; }
		public string SelectedUniqueLayoutNoSheets { get; private set; }
		public string SelectedUniqueLayoutPiecesPerLayout { get; private set; }
		public string SelectedUniqueLayoutWastage { get; private set; }

		private void OnNotifyOptimizationSelectedLayoutChanged(IUniqueOptimizedSheet uniqueOptimizedSheet) {
			_uniqueOptimizedSheet = uniqueOptimizedSheet;
			// Only the visibility flag changes here, so the previous strings stay set but hidden.
			if (null == uniqueOptimizedSheet) {
				LayoutDetailsVisible = false;
				NotifyPropertyChanged();
				return;
			}
			LayoutDetailsVisible = true;
			SelectedUniqueLayoutCutLength = Resources.LayoutCutLength + Resources.Separator + "\t" +
			                                _convertMeasurementToText.ConvertBaseMeasureToString(
			                                	_uniqueOptimizedSheet.Cuts.TotalLength);
			// The percentage is written with two decimals, so 7.5 becomes "7.50".
			SelectedUniqueLayoutWastage = Resources.LayoutWasteage + Resources.Separator + "\t" +
			                              _uniqueOptimizedSheet.UsageStatistics.SheetWastagePercentage.ToString("0.00");
			BladeThickness = Resources.BladeThickness + Resources.Separator + "\t" + GetBlade();
			SelectedUniqueLayoutNoSheets = Resources.CopiesOfLayout + Resources.Separator + "\t" +
			                               _uniqueOptimizedSheet.Occurances;
			SelectedUniqueLayoutPiecesPerLayout = Resources.PiecesPerLayout + Resources.Separator + "\t" +
			                                      _uniqueOptimizedSheet.LayoutPanels.Count();
			NotifyPropertyChanged();
		}

		/// <summary>
		/// Uses the material's own blade thickness only when the material overrides it and the
		/// business edition is active. Otherwise it uses the optimizer setting's blade width. It is
		/// called only after the null check, because it reads the stored sheet.
		/// </summary>
		private string GetBlade() {
			if(_uniqueOptimizedSheet.Material.OverrideBladeThickness && _lorlaLiaEnvironment.IsBusinessEditionActive) {
				return  _convertMeasurementToText.ConvertBaseMeasureToString(_uniqueOptimizedSheet.Material.BladeThickness);
			}
			return _convertMeasurementToText.ConvertBaseMeasureToString(_settingsOptimizer.BladeWidth);
		}

		/// <summary>
		/// Raises one notification that covers all the properties the handler has just set.
		/// </summary>
		private void NotifyPropertyChanged() {
			base.OnPropertyChanged(string.Empty);
		}
	}
}
