/*
 * Treats a measurement type whose underlying integer is zero as not chosen, and shows the
 * measurement selector dialog so the user can set one.
 */
using LorlaLia.Interfaces.Services;
using LorlaLia.Presentation.Settings;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Services
{
    public class SettingsValidateMeasurementSystem : ISettingsValidate
    {
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly MeasurementSelectorViewDialogFactory _measurementSelectorViewDialogFactory;

        public SettingsValidateMeasurementSystem(ISettingsLocalization settingsLocalization, MeasurementSelectorViewDialogFactory measurementSelectorViewDialogFactory)
        {
            _measurementSelectorViewDialogFactory = measurementSelectorViewDialogFactory;
            _settingsLocalization = settingsLocalization;
        }

        public bool Validate()
        {
            // The cast compares the enum's numeric value, so any value other than 0 passes, even
            // one that has no named member.
            return (int)_settingsLocalization.MeasurementType != 0;
        }

        public void ValidationPrompt()
        {
            _measurementSelectorViewDialogFactory.ShowDialog();
        }
    }
}
