/*
 * Backs the trim dialog. It copies the four edge trims and the exclude-from-price flag out of the
 * optimizer settings when it is built, lets bindings edit those copies, and writes them back only
 * on OK and only if one of them differs from the stored value. The change notice follows the save,
 * and OK then closes the dialog whether or not anything changed. Cancel closes without writing. On
 * a first run, the save button reads Next instead of Save.
 */
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Commands;






namespace LorlaLia.Presentation.Settings
{
	public class OptimizationSettingsTrimSelectorViewModel : DialogViewModelBase
	{
		private readonly ISettingsOptimizer _settingsOptimizer;
		private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
		private readonly IPromptDialog _promptDialog;
		private readonly IWebBrowserService _webBrowserService;
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

		/// <summary>
		/// Working copies that the bindings edit; the optimizer settings stay as they are until
		/// CommandOk saves.
		/// </summary>
		private double _SheetTrimRight;
		private double _SheetTrimLeft;
		private double _SheetTrimBottom;
		private double _SheetTrimTop;
		private bool _ExcludeTrimFromCuttingPrice;
		private string _saveButtonText;
		private bool _wizard;

		public OptimizationSettingsTrimSelectorViewModel(ISettingsOptimizer settingsOptimizer, IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification, IPromptDialog promptDialog, ISettingsMiscWrapper settingsMiscWrapper, IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
		{
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
			_webBrowserService = webBrowserService;
			_settingsOptimizer = settingsOptimizer;
			_promptDialog = promptDialog;
			_optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
			// Every command always reports that it can execute, so CanExecute never disables a
			// button.
			SelectCommand = new DelegateCommand<object>(CommandOk, x => true);
			CancelCommand = new DelegateCommand<object>(CommandCancel, x => true);
			ViewSetupWizardTutorials = new DelegateCommand<object>(CommandViewSetupWizardTutorials, x => true);
			ResetOptimizationSettingsCommand = new DelegateCommand<object>(CommandResetOptimizationSettings, _ => true);
			// Wizard must be set before SaveButtonText, because the label is chosen from it.
			Wizard = settingsMiscWrapper.FirstTimeRun;
			SaveButtonText = Wizard ? Resources.Next : Resources.Save;
			SheetTrimRight = _settingsOptimizer.SheetTrimRight;
			SheetTrimBottom = _settingsOptimizer.SheetTrimBottom;
			SheetTrimLeft = _settingsOptimizer.SheetTrimLeft;
			SheetTrimTop = _settingsOptimizer.SheetTrimTop;
			ExcludeTrimFromCuttingPrice = _settingsOptimizer.ExcludeTrimFromCuttingPrice;
		}

		// -------------------------------------------------------------------
		#region commands
		public DelegateCommand<object> ResetOptimizationSettingsCommand {get; private set;}
		public DelegateCommand<object> SelectCommand { get; private set; }
		public DelegateCommand<object> CancelCommand { get; private set; }
		public DelegateCommand<object> ViewSetupWizardTutorials { get; private set; }

		private void CommandResetOptimizationSettings(object obj)
		{
			// ResetOptimizationSettings is given to the prompt as its callback. It changes only
			// the dialog's copies, which are not stored until OK is chosen.
			_promptDialog.PromptYesNo(Resources.AreYouSureYouWantToRestoreDefaultValues, string.Empty, ResetOptimizationSettings);
		}

		private void CommandViewSetupWizardTutorials(object obj)
		{
			_webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToSetupWizardTutorials);
		}

		private void ResetOptimizationSettings()
		{
			// Only the four trims return to zero; ExcludeTrimFromCuttingPrice keeps its current
			// value.
			SheetTrimRight = 0.0;
			SheetTrimBottom = 0.0;
			SheetTrimLeft = 0.0;
			SheetTrimTop = 0.0;
		}

		/// <summary>
		/// Compares each copy with its stored setting by exact equality and returns true at the
		/// first difference. For example, stored top 2.0 and edited top 2.5 gives true, while
		/// retyping 2.0 gives false.
		/// </summary>
		public bool IsSettingsChanged()
		{
			if (SheetTrimBottom != _settingsOptimizer.SheetTrimBottom)
				return true;

			if (ExcludeTrimFromCuttingPrice != _settingsOptimizer.ExcludeTrimFromCuttingPrice)
				return true;
			if (SheetTrimTop != _settingsOptimizer.SheetTrimTop)
				return true;
			if (SheetTrimLeft != _settingsOptimizer.SheetTrimLeft)
				return true;
			if (SheetTrimRight != _settingsOptimizer.SheetTrimRight)
				return true;
			return false;
		}

		private void CommandOk(object obj)
		{
			// When nothing differs, nothing is written and no notice is sent. The notice comes
			// after the save so that listeners read the new values.
			if (IsSettingsChanged())
			{
				SaveAndRefreshOptimizationSettings();
				_optimizationSettingsChangedNotification.Notify();
			}

			DialogOk();
		}

		private void SaveAndRefreshOptimizationSettings()
		{
			_settingsOptimizer.SheetTrimRight = SheetTrimRight;
			_settingsOptimizer.SheetTrimBottom = SheetTrimBottom;
			_settingsOptimizer.ExcludeTrimFromCuttingPrice = ExcludeTrimFromCuttingPrice;
			_settingsOptimizer.SheetTrimLeft = SheetTrimLeft;
			_settingsOptimizer.SheetTrimTop = SheetTrimTop;
		}

		private void CommandCancel(object obj)
		{
			DialogCancel();
		}

		#endregion

		#region properties

		//  -------------------------------------------------------------------
		public double SheetTrimBottom
		{
			get
			{
				return _SheetTrimBottom;
			}
			set
			{
				// A repeated value raises no PropertyChanged. This includes the constructor
				// loading a stored 0, which already equals the field's default.
				if (value != _SheetTrimBottom)
				{
					_SheetTrimBottom = value;
					OnPropertyChanged("SheetTrimBottom");
				}
			}
		}

		//  -----------------------------------------------------------------------
		public double SheetTrimRight
		{
			get
			{
				return _SheetTrimRight;
			}
			set
			{
				if (value != _SheetTrimRight)
				{
					_SheetTrimRight = value;
					OnPropertyChanged("SheetTrimRight");
				}
			}
		}

		//  -----------------------------------------------------------------------
		public bool ExcludeTrimFromCuttingPrice
		{
			get
			{
				return _ExcludeTrimFromCuttingPrice;
			}
			set
			{
				if (value != _ExcludeTrimFromCuttingPrice)
				{
					_ExcludeTrimFromCuttingPrice = value;
					OnPropertyChanged("ExcludeTrimFromCuttingPrice");
				}
			}
		}

		//  -----------------------------------------------------------------------
		public double SheetTrimLeft
		{
			get
			{
				return _SheetTrimLeft;
			}
			set
			{
				if (value != _SheetTrimLeft)
				{
					_SheetTrimLeft = value;
					OnPropertyChanged("SheetTrimLeft");
				}
			}
		}

		//  -----------------------------------------------------------------------
		public double SheetTrimTop
		{
			get
			{
				return _SheetTrimTop;
			}
			set
			{
				if (value != _SheetTrimTop)
				{
					_SheetTrimTop = value;
					OnPropertyChanged("SheetTrimTop");
				}
			}
		}

		public string SaveButtonText
		{
			get { return _saveButtonText; }
			// Unlike the trim setters, this setter and Wizard's raise PropertyChanged on every
			// set, even when the value is unchanged.
			set
			{
				_saveButtonText = value;
				OnPropertyChanged("SaveButtonText");
			}
		}
		
		//  -----------------------------------------------------------------------
		public bool Wizard
		{
			get
			{
				return _wizard;
			}
			set
			{
				_wizard = value;
				OnPropertyChanged(nameof(Wizard));
			}
		}
		#endregion
	}
}
