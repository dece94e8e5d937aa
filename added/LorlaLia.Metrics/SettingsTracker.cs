using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Metrics
{
    /// <summary>
    /// Reports the language and measurement type the loaded settings use.
    /// </summary>
    public class SettingsTracker : ISettingsTracker
    {
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly ILorlaLiaAnalytics _analytics;

        public SettingsTracker(ISettingsLocalization settingsLocalization, ILorlaLiaAnalytics analytics)
        {
            _settingsLocalization = settingsLocalization;
            _analytics = analytics;
        }

        public void Track()
        {
            _analytics.TrackEvent("Language", _settingsLocalization.Language);
            _analytics.TrackEvent("MeasurementType", _settingsLocalization.MeasurementType.ToString());
        }
    }
}
