/*
 * Binding rule that checks a panel's width by handing the bound panel item, together with the
 * optimiser and panel settings, to a shared dimension validator. The collaborators live in static
 * fields, so one SetSettingsWrapper call configures every instance of the rule.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.InputItems.Plugins.Panel.Validators;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Measurements.Interfaces;


namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelItemWidthValidator : ValidationRule
    {
        private static ISettingsOptimizer _settingsOptimizer;
        private static IInputItemPanelSettings _inputItemPanelSettings;
        private static IPanelDimensionValidator _panelDimensionValidator;
        private static IMaterialValueCalculator _materialValueCalculator;

        public PanelItemWidthValidator()
        {
            ValidationStep = ValidationStep.UpdatedValue;
            ValidatesOnTargetUpdated = true;
        }

        /// <summary>
        /// This must run before any binding that reaches a panel item validates, because Validate
        /// calls the dimension validator held here without a null check.
        /// </summary>
        public static void SetSettingsWrapper(ISettingsOptimizer settingsOptimizer, IInputItemPanelSettings inputItemPanelSettings, IPanelDimensionValidator panelDimensionValidator, IMaterialValueCalculator materialValueCalculator)
        {
            _settingsOptimizer = settingsOptimizer;
            _inputItemPanelSettings = inputItemPanelSettings;
            _panelDimensionValidator = panelDimensionValidator;
            _materialValueCalculator = materialValueCalculator;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var expression = value as BindingExpression;
            if (expression == null)
            {
                return new ValidationResult(true, string.Empty);
            }
            // DataItem may be the panel itself or its PanelItemViewModel, in which case the view
            // model's panel is used; any other source passes as valid.
            var panelInputItem = expression.DataItem as PanelInputItem;
            var panelItemViewModel = expression.DataItem as PanelItemViewModel;
            if (panelItemViewModel != null)
            {
                panelInputItem = panelItemViewModel.PanelInputItem;
            }
            if (panelInputItem == null)
            {
                return new ValidationResult(true, string.Empty);
            }
            return _panelDimensionValidator.ValidateWidth(panelInputItem, _settingsOptimizer, _inputItemPanelSettings);
        }   
    }
}
