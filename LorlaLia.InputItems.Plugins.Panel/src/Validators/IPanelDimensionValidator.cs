using System.Windows.Controls;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel.Validators
{
    public interface IPanelDimensionValidator
    {
        ValidationResult ValidateLength(PanelInputItem panelInputItem, ISettingsOptimizer settingsOptimizer, IInputItemPanelSettings inputItemPanelSettings);
        ValidationResult ValidateWidth(PanelInputItem panelInputItem, ISettingsOptimizer settingsOptimizer, IInputItemPanelSettings inputItemPanelSettings);
    }
}
