using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface ISheetServices
    {
        double GetWidthAdjustedForTrimAndEdging(PanelInputItem panelInputItem, ISheetMaterial sheetMaterial, ISettingsOptimizer settingsOptimizer);
        double GetLengthAdjustedForTrimAndEdging(PanelInputItem panelInputItem, ISheetMaterial sheetMaterial, ISettingsOptimizer settingsOptimizer);
    }
}
