/*
 * Changes the active measurement type in the localization settings and reloads the window, except
 * during the first run, when the reload is skipped. Selecting the type that is already active does
 * nothing.
 */
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Measurements
{
	public class MeasurementSelector : IMeasurementSelector
	{
		private readonly ISettingsLocalization _settingsLocalization;
		private readonly IWindowReloadEvents _windowReloadEvents;
		private readonly ISettingsMiscWrapper _miscSettings;

		public MeasurementSelector(ISettingsLocalization settingsLocalization, IWindowReloadEvents windowReloadEvents, ISettingsMiscWrapper settingsMiscWrapper)
		{
			_settingsLocalization = settingsLocalization;
			_windowReloadEvents = windowReloadEvents;
			_miscSettings = settingsMiscWrapper;
		}

		public void SwitchMeasurement(IApplicationMeasurement measurement)
		{
			// Compares only MeasurementType, so a different object with the same type counts as
			// already selected.
			if (IsAlreadychangedMeasurement(measurement)) return;

			_settingsLocalization.ChangeMeasurement(measurement);
			if (!_miscSettings.FirstTimeRun) _windowReloadEvents.Reload();
		}

		private bool IsAlreadychangedMeasurement(IApplicationMeasurement measurement)
		{
			return _settingsLocalization.MeasurementType == measurement.MeasurementType;
		}


		/// <summary>
		/// Writes the type directly, with no equality check and no reload.
		/// </summary>
		public void SetDefaultMeasurements()
		{
			_settingsLocalization.MeasurementType = MeasurementTypes.Millimeters;
		}
	}
}
