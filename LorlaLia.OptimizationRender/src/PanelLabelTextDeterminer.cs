using System;
using LorlaLia.Core.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.OptimizationRender
{
    /// <summary>
    /// Chooses the text drawn on each panel from the piece symbol option of the render settings.
    /// </summary>
    public class PanelLabelTextDeterminer
    {
        public Func<IOptimizedPanel, string> DeteminePanelText(IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
        {
            switch (optimizationRenderSettingsGeneral.PieceSymbolOption)
            {
                case DrawingPieceSymbolOption.Alphabetical:
                    return panel => NumberToLetters(panel.SymbolIndex);
                case DrawingPieceSymbolOption.PanelName:
                    return panel => panel.DisplayName;
                case DrawingPieceSymbolOption.PanelNameAndGroupName:
                    return panel => panel.NameWithRootParentGroup;
                default:
                    return panel => panel.SymbolIndex.ToString();
            }
        }

        public static string NumberToLetters(int number)
        {
            return SheetPanelSymbolConverter.ConvertNumberToLetter(number);
        }
    }
}
