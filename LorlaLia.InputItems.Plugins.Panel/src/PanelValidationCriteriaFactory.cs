/*
 * Builds validation criteria for panel input items. The constructor takes its settings, dimension
 * validator and material calculator once. Create then wraps each PanelInputItem together with
 * those held dependencies in a new PanelValidationCriteria.
 */
using LorlaLia.InputItems.Plugins.Panel.Validators;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelValidationCriteriaFactory
    {
        private readonly ISettingsLocalization settings;
        private readonly ISettingsOptimizer optimizerSettings;
        private readonly IInputItemPanelSettings inputItemPanelSettings;
        private readonly IPanelDimensionValidator panelDimensionValidator;
        private readonly IMaterialValueCalculator materialValueCalculator;

        public PanelValidationCriteriaFactory(
            ISettingsLocalization settings,
            ISettingsOptimizer settingsOptimizer,
            IInputItemPanelSettings inputItemPanelSettings,
            IPanelDimensionValidator panelDimensionValidator,
            IMaterialValueCalculator materialValueCalculator
            )
        {
            this.settings = settings;
            // The field name differs from the parameter name; Create passes this value as the
            // optimizer settings argument.
            optimizerSettings = settingsOptimizer;
            this.inputItemPanelSettings = inputItemPanelSettings;
            this.panelDimensionValidator = panelDimensionValidator;
            this.materialValueCalculator = materialValueCalculator;
        }

        /// <summary>
        /// Each call returns a new criteria object, and every object it creates shares the same
        /// optimizer settings, panel settings, validator and calculator instances.
        /// </summary>
        public IPanelValidationCriteria Create(PanelInputItem panelInputItem)
        {
            return new PanelValidationCriteria(panelInputItem, optimizerSettings, inputItemPanelSettings, panelDimensionValidator, materialValueCalculator);
        }
    }
}
