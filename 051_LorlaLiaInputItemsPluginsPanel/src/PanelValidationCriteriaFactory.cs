using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelValidationCriteriaFactory
    {
        private readonly ISettingsLocalization settings;
        private readonly ISettingsOptimizer optimizerSettings;
        private readonly IInputItemPanelSettings inputItemPanelSettings;

        public PanelValidationCriteriaFactory(
            ISettingsLocalization settings,
            ISettingsOptimizer settingsOptimizer,
            IInputItemPanelSettings inputItemPanelSettings
            )
        {
            this.settings = settings;
            optimizerSettings = settingsOptimizer;
            this.inputItemPanelSettings = inputItemPanelSettings;
        }

        public IPanelValidationCriteria Create(PanelInputItem panelInputItem)
        {
            return new PanelValidationCriteria(panelInputItem, settings, optimizerSettings, inputItemPanelSettings);
        }
    }
}
