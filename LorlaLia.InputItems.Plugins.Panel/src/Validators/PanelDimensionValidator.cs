/*
 * Checks a panel's length and width: each must be above zero, at least the minimum piece size of
 * the panel settings, and no more than the usable size of the panel's sheet material. A panel
 * with no sheet material is only checked against zero and the minimum.
 */
using System.Windows.Controls;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel.Validators
{
    public class PanelDimensionValidator : IPanelDimensionValidator
    {
        private readonly ISheetServicesFactory _sheetServicesFactory;
        private readonly IMaterialValueCalculator _materialValueCalculator;

        public PanelDimensionValidator(ISheetServicesFactory sheetServicesFactory, IMaterialValueCalculator materialValueCalculator)
        {
            _sheetServicesFactory = sheetServicesFactory;
            _materialValueCalculator = materialValueCalculator;
        }

        public ValidationResult ValidateLength(PanelInputItem panelInputItem, ISettingsOptimizer settingsOptimizer, IInputItemPanelSettings inputItemPanelSettings)
        {
            if (panelInputItem.Height <= 0)
                return new ValidationResult(false, Resources.PleaseEnterAValueGreaterThanZero);
            if (panelInputItem.Height < inputItemPanelSettings.MinPieceLength)
                return new ValidationResult(false, Resources.PanelLengthDoesNotMeetMinimumRequirements);
            var sheetMaterial = panelInputItem.Material;
            if (sheetMaterial != null && panelInputItem.Height > _sheetServicesFactory.Create().GetLengthAdjustedForTrimAndEdging(panelInputItem, sheetMaterial, settingsOptimizer))
                return new ValidationResult(false, Resources.LengthIsGreaterThanTheSheetLength);
            return new ValidationResult(true, null);
        }

        public ValidationResult ValidateWidth(PanelInputItem panelInputItem, ISettingsOptimizer settingsOptimizer, IInputItemPanelSettings inputItemPanelSettings)
        {
            if (panelInputItem.Width <= 0)
                return new ValidationResult(false, Resources.PleaseEnterAValueGreaterThanZero);
            if (panelInputItem.Width < inputItemPanelSettings.MinPieceWidth)
                return new ValidationResult(false, Resources.PanelWidthDoesNotMeetMinimumRequirements);
            var sheetMaterial = panelInputItem.Material;
            if (sheetMaterial != null && panelInputItem.Width > _sheetServicesFactory.Create().GetWidthAdjustedForTrimAndEdging(panelInputItem, sheetMaterial, settingsOptimizer))
                return new ValidationResult(false, Resources.WidthIsGreaterThanTheSheetWidth);
            return new ValidationResult(true, null);
        }
    }
}
