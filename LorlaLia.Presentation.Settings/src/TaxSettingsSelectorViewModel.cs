/*
 * Backs the sales-tax dialog, which edits a primary tax, a second tax that can compound on the
 * first, and a tax number. The constructor reads the first-run flag and every stored tax value
 * into bindable properties, and until Select runs, edits and resets live only here. Select writes
 * all values back, converting the rates from double to decimal, then publishes an
 * optimization-settings change and closes with OK. In first-run mode the save button reads Next,
 * and a separate command opens the setup-wizard tutorials in a web browser.
 */
using System;

using LorlaLia.Dialog;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Languages.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Presentation.Settings
{
	public class TaxSettingsSelectorViewModel : DialogViewModelBase
	{
		#region Fields

		/// <summary>
		/// Stored tax settings are read once in the constructor and written only by SaveSettings.
		/// </summary>
		private readonly ISettingsTax _SettingsTax;
		private readonly IEventAggregator _EventAggregator;
		private readonly IWebBrowserService _WebBrowserService;
		private readonly ILorlaLiaEnvironment _LorlaLiaEnvironment;

		private string _TaxName;
		private string _TaxNumber;
		private bool _TaxChargeApply;
		private double _TaxPercentage;
		private string _TaxSecondName;
		private bool _TaxSecondChargeApply;
		private bool _TaxSecondCompoundTax1;
		private double _TaxSecondPercentage;
		private string _SaveButtonText;
		private bool _Wizard;

		#endregion Fields

		#region Constructors

		public TaxSettingsSelectorViewModel(ISettingsTax settingsTax,
			IEventAggregator eventAggregator, ISettingsMiscWrapper settingsMiscWrapper,
			IWebBrowserService webBrowserService,
			ILorlaLiaEnvironment lorlaLiaEnvironment)
		{
			_LorlaLiaEnvironment = lorlaLiaEnvironment;
			_WebBrowserService = webBrowserService;
			_EventAggregator = eventAggregator;
			_SettingsTax = settingsTax;
			SelectCommand = new DelegateCommand<object>(o =>
			{
				SaveSettings();
				DialogOk();
			}, cmd => true);
			ViewSetupWizardTutorials = new DelegateCommand<object>(o =>
			{
				ViewWizardTutorialsLink();
			}, cmd => true);
			CancelCommand = new DelegateCommand<object>((x) => DialogCancel(), cmd => true);
			ResetTaxSettingsCommand = new DelegateCommand<object>(x => { Reset(); }, cmd => true);
			// The first-run flag is read once here, so the button text chosen below stays fixed
			// for the dialog's life.
			Wizard = settingsMiscWrapper.FirstTimeRun;
			SaveButtonText = Wizard ? Resources.Next : Resources.Save;
			TaxNumber = _SettingsTax.TaxNumber;
			TaxName = _SettingsTax.Tax1Name;
			TaxChargeApply = _SettingsTax.TaxChargeApply;
			// Stored rates are converted to double for binding, and SaveSettings converts them
			// back to decimal.
			TaxPercentage = _SettingsTax.Tax1Percentage.ToDouble();
			TaxSecondName = _SettingsTax.Tax2Name;
			TaxSecondChargeApply = _SettingsTax.TaxSecondChargeApply;
			// Whether the second tax compounds on the first is kept as its own flag, independent
			// of TaxSecondChargeApply.
			TaxSecondCompoundTax1 = _SettingsTax.Tax2CompoundTax1;
			TaxSecondPercentage = _SettingsTax.Tax2Percentage.ToDouble();
		}

		#endregion Constructors

		#region Properties

		public string TaxNumber
		{
			get { return _TaxNumber; }
			set
			{
				if (value == _TaxNumber)
					return;

				_TaxNumber = value;
				OnPropertyChanged("TaxNumber");
			}
		}

		public bool TaxSecondCompoundTax1
		{
			get { return _TaxSecondCompoundTax1; }
			set
			{
				if (value == _TaxSecondCompoundTax1)
					return;

				_TaxSecondCompoundTax1 = value;
				OnPropertyChanged("TaxSecondCompoundTax1");
			}
		}

		public bool TaxSecondChargeApply
		{
			get { return _TaxSecondChargeApply; }
			set
			{
				if (value == _TaxSecondChargeApply)
					return;

				_TaxSecondChargeApply = value;
				OnPropertyChanged("TaxSecondChargeApply");
			}
		}

		public string TaxSecondName
		{
			get { return _TaxSecondName; }
			set
			{
				if (value == _TaxSecondName)
					return;

				_TaxSecondName = value;
				OnPropertyChanged("TaxSecondName");
			}
		}

		public double TaxSecondPercentage
		{
			get { return _TaxSecondPercentage; }
			set
			{
				if (value == _TaxSecondPercentage)
					return;

				_TaxSecondPercentage = value;
				OnPropertyChanged("TaxSecondPercentage");
			}
		}

		public bool TaxChargeApply
		{
			get { return _TaxChargeApply; }
			set
			{
				if (value == _TaxChargeApply)
					return;

				_TaxChargeApply = value;
				OnPropertyChanged("TaxChargeApply");
			}
		}

		public string TaxName
		{
			get { return _TaxName; }
			set
			{
				if (value == _TaxName)
					return;

				_TaxName = value;
				OnPropertyChanged("TaxName");
			}
		}

		public double TaxPercentage
		{
			get
			{
				return _TaxPercentage;
			}
			set
			{
				if (value == _TaxPercentage)
					return;

				_TaxPercentage = value;
				OnPropertyChanged("TaxPercentage");
			}
		}

		/// <summary>
		/// Unlike the tax properties, this and Wizard raise a change notice on every set, even when
		/// the value is unchanged.
		/// </summary>
		public string SaveButtonText
		{
			get
			{
				return _SaveButtonText;
			}
			set
			{
				_SaveButtonText = value;
				OnPropertyChanged("SaveButtonText");
			}
		}

		public bool Wizard
		{
			get
			{
				return _Wizard;
			}
			set
			{
				_Wizard = value;
				OnPropertyChanged("Wizard");
			}
		}

		public DelegateCommand<object> SelectCommand { get; private set; }

		public DelegateCommand<object> CancelCommand { get; private set; }

		public DelegateCommand<object> ResetTaxSettingsCommand { get; private set; }

		public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }
		#endregion Properties

		#region Method

		private void SaveSettings()
		{
			_SettingsTax.TaxChargeApply = TaxChargeApply;
			_SettingsTax.Tax1Name = TaxName;
			_SettingsTax.TaxNumber = TaxNumber;
			// Convert.ToDecimal keeps at most 15 significant digits of the double, so a bound rate
			// of 7.25 is stored as 7.25m.
			_SettingsTax.Tax1Percentage = Convert.ToDecimal(TaxPercentage);
			_SettingsTax.TaxSecondChargeApply = TaxSecondChargeApply;
			_SettingsTax.Tax2CompoundTax1 = TaxSecondCompoundTax1;
			_SettingsTax.Tax2Name = TaxSecondName;
			_SettingsTax.Tax2Percentage = Convert.ToDecimal(TaxSecondPercentage);
			// The change notice is published only after every value is stored, and it uses the
			// optimization-settings event rather than a tax-specific one.
			_EventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Publish(true);
		}

		private void ViewWizardTutorialsLink()
		{
			// Opens the external page whose address comes from the environment service and leaves
			// the dialog's values unchanged.
			_WebBrowserService.OpenWebBrowserTo(_LorlaLiaEnvironment.LinkToSetupWizardTutorials);
		}

		/// <summary>
		/// Restores placeholder names and tax number, zero rates and both taxes switched off, with
		/// both names getting the same placeholder text. The stored settings stay untouched until
		/// Select saves them, and Cancel after a reset discards it.
		/// </summary>
		private void Reset()
		{
			TaxChargeApply = false;
			TaxName = Resources.YourTaxName;
			TaxNumber = Resources.YourTaxNumber;
			TaxPercentage = 0;
			TaxSecondName = Resources.YourTaxName;
			TaxSecondChargeApply = false;
			TaxSecondCompoundTax1 = false;
			TaxSecondPercentage = 0;
		}

		#endregion Method
	}
}
