/*
 * Builds and shows the modal line options dialog. It keeps the prompt, misc settings, change
 * notice and render settings from its constructor and passes them to a new
 * OptimizationSettingsLineSelectorViewModel on each ShowDialog, so every opening starts fresh.
 * Loading, saving and notifying are left to that view model.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces.Entity;


#pragma warning disable 1591

namespace LorlaLia.Presentation.Settings
{
	public class OptimizationSettingsLineSelectorFactory
	{
		private readonly IPromptDialog _promptDialog;
		private readonly ISettingsMiscWrapper _settingsMiscWrapper;
		private readonly IOptimizationSettingsChangedNotification _settingsChangedNotification;
		private readonly ISettingsOptimizationRender _settingsOptimizationRender;


		public OptimizationSettingsLineSelectorFactory(  IPromptDialog promptDialog
														 , ISettingsMiscWrapper settingsMiscWrapper
														 , IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification
														, ISettingsOptimizationRender settingsOptimizationRender 
														  )
		{
			_promptDialog = promptDialog;
			_settingsMiscWrapper = settingsMiscWrapper;
			_settingsChangedNotification = optimizationSettingsChangedNotification;

			_settingsOptimizationRender = settingsOptimizationRender;
		}

		public void ShowDialog()
		{
			var view = new OptimizationSettingsLineSelectorView();
			var viewModel = new OptimizationSettingsLineSelectorViewModel(_settingsMiscWrapper, _promptDialog, _settingsChangedNotification, _settingsOptimizationRender);
			view.DataContext = viewModel;
			// Blocks until the window closes; the dialog result is not read.
			view.ShowDialogModal();
		}
	}
}
