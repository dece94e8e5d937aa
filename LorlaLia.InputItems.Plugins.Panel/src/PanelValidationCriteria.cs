/*
 * Decides whether a panel input item can be accepted by checking quantity, length, width and
 * material, in that order. Length and width are judged by the dimension validator against the
 * optimizer and panel settings. Quantity and material use the item's own checks. The constructor
 * casts the given item to PanelInputItem, so any other item type throws InvalidCastException
 * there.
 */
using LorlaLia.InputItems.Plugins.Panel.Validators;
using JetBrains.Annotations;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelValidationCriteria : IPanelValidationCriteria
    {
        private readonly PanelInputItem _panelInputItem;
        private readonly ISettingsOptimizer _settingsOptimizer;
        private readonly IInputItemPanelSettings _inputItemPanelSettings;
        private readonly IPanelDimensionValidator _panelDimensionValidator;
        private readonly IMaterialValueCalculator _materialValueCalculator;

        public PanelValidationCriteria([NotNull]IJobInputItem panelInputItem,
                                        ISettingsOptimizer settingsOptimizer,
                                        IInputItemPanelSettings inputItemPanelSettings,
                                        IPanelDimensionValidator panelDimensionValidator,
                                        IMaterialValueCalculator materialValueCalculator)
        {
            _panelInputItem = (PanelInputItem)panelInputItem;
            _settingsOptimizer = settingsOptimizer;
            _inputItemPanelSettings = inputItemPanelSettings;
            _panelDimensionValidator = panelDimensionValidator;
            _materialValueCalculator = materialValueCalculator;
        }

        public bool IsValid()
        {
            // The && chain stops at the first failing check, so with a bad quantity the dimension
            // validator is never called.
            if (IsQuantityValid() && IsLengthValid() && IsWidthValid() && IsMaterialValid())
                return true;

            return false;
        }

        public bool IsQuantityValid()
        {
            // The discard drops the validation message; only the pass or fail result is used.
            return _panelInputItem.ValidateQuantity(out _);
        }
         
        public bool IsLengthValid()
        {
            var length = _panelDimensionValidator.ValidateLength(_panelInputItem,_settingsOptimizer,_inputItemPanelSettings);
            return length.IsValid;
        }

        public bool IsWidthValid()
        {
           var results = _panelDimensionValidator.ValidateWidth(_panelInputItem, _settingsOptimizer, _inputItemPanelSettings);
           return results.IsValid;
        }

        public bool IsMaterialValid()
        {
            return _panelInputItem.ValidateMaterial(out _);
        }
    }
}
