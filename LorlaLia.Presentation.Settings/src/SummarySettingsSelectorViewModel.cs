/*
 * Backs a dialog where the user picks which parts of a job summary appear: profit, the sheet-usage
 * graph and the pricing graph. The constructor copies the three stored values from the summary
 * settings into bindable properties, so edits in the dialog touch only the view model. Select
 * writes them back and publishes a change notice before closing with OK. Cancel closes without
 * writing, so the stored settings stay as they were.
 */
using System;

using LorlaLia.Dialog;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Presentation.Settings
{
	public class SummarySettingsSelectorViewModel : DialogViewModelBase
	{
		#region Fields

		private readonly ISettingsSummary _SettingsSummary;
		private readonly IEventAggregator _EventAggregator;
		private bool _ShowProfit;
		private bool _ShowSheetUtilizationGraph;
		private bool _ShowPricingGraph;

		#endregion Fields

		#region Constructors

		public SummarySettingsSelectorViewModel(ISettingsSummary settingsSummary, IEventAggregator eventAggregator)
		{
			_EventAggregator = eventAggregator;
			_SettingsSummary = settingsSummary;
			// Saving comes before DialogOk so the settings and the change notice are in place by
			// the time the dialog reports its result.
			SelectCommand = new DelegateCommand<object>(o =>
			{
				SaveSettings();
				DialogOk();
			}, cmd => true);
			CancelCommand = new DelegateCommand<object>((x) => DialogCancel(), cmd => true);
			ResetTaxSettingsCommand = new DelegateCommand<object>(x => { ShowProfit = true; }, cmd => true);
			// These run after the commands are built. Each setter raises a change notice only when
			// the value differs from the current field, so a stored false raises nothing here.
			ShowProfit = _SettingsSummary.ShowProfit.ToBoolean();
			ShowSheetUtilizationGraph = _SettingsSummary.ShowSheetUtilizationGraph.ToBoolean();
			ShowPricingGraph = _SettingsSummary.ShowPricingGraph.ToBoolean();
		}

		#endregion Constructors

		#region Properties

		public bool ShowProfit
		{
			get
			{
				return _ShowProfit;
			}
			set
			{
				if (value == _ShowProfit)
					return;

				_ShowProfit = value;
				OnPropertyChanged("ShowProfit");
			}
		}

		public bool ShowSheetUtilizationGraph
		{
			get
			{
				return _ShowSheetUtilizationGraph;
			}
			set
			{
				if (value == _ShowSheetUtilizationGraph)
					return;

				_ShowSheetUtilizationGraph = value;
				OnPropertyChanged("ShowSheetUtilizationGraph");
			}
		}

		public bool ShowPricingGraph
		{
			get
			{
				return _ShowPricingGraph;
			}
			set
			{
				if (value == _ShowPricingGraph)
					return;

				_ShowPricingGraph = value;
				OnPropertyChanged("ShowPricingGraph");
			}
		}

		public DelegateCommand<object> SelectCommand { get; private set; }

		public DelegateCommand<object> CancelCommand { get; private set; }

		public DelegateCommand<object> ResetTaxSettingsCommand { get; private set; }

		#endregion Properties

		#region Method

		private void SaveSettings()
		{
			_SettingsSummary.ShowProfit = Convert.ToBoolean(ShowProfit);
			_SettingsSummary.ShowPricingGraph = Convert.ToBoolean(ShowPricingGraph);
			_SettingsSummary.ShowSheetUtilizationGraph = Convert.ToBoolean(ShowSheetUtilizationGraph);
			// Published only after all three values are stored, so a listener that rereads the
			// summary settings sees the whole new set.
			_EventAggregator.GetEvent<NotifySummarySettingsChanged>().Publish(true);
		}

		#endregion Method
	}
}
