/*
 * Builds the text key that decides which cut panels count as identical. Every key starts with the
 * panel position and its input material UID. Settings then decide whether holes, grooving, edging
 * materials and the label are added, so turning a setting off lets panels that differ only in that
 * detail share a key.
 */
using LorlaLia.Core.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class OptimizedPanelUniqueKeyGenerator
    {
        private const string DIVIDER = "<|";
        private readonly ISettingsOptimizer settingsOptimizer;
        private readonly HolesDescriptionGenerator _holesDescriptionGenerator;
        private readonly GroovingDescriptionGenerator _groovingDescriptionGenerator;

        public OptimizedPanelUniqueKeyGenerator(ISettingsOptimizer settingsOptimizer)
        {
            this.settingsOptimizer = settingsOptimizer;
            _holesDescriptionGenerator = new HolesDescriptionGenerator();
            _groovingDescriptionGenerator = new GroovingDescriptionGenerator();
        }

        /// <summary>
        /// Example: position 3 on material M, with only GroupByEdging on and edge UIDs A, B, C and
        /// D, gives 3&lt;|M&lt;|A&lt;|B&lt;|C&lt;|D&lt;|.
        /// </summary>
        public string Generate(IOptimizedPanel optimizedPanel)
        {
            string returnString = optimizedPanel.Position + DIVIDER + optimizedPanel.LinkedOptimizationInputPiece.MaterialUid + DIVIDER;
            if (settingsOptimizer.GroupByHoles)
            {
                returnString += _holesDescriptionGenerator.GetHolesDescription(optimizedPanel.Holes);
            }

            if (settingsOptimizer.GroupByGrooving)
            {
                returnString += _groovingDescriptionGenerator.GetGroovingDescription(optimizedPanel.Grooving);
            }

            if (settingsOptimizer.GroupByEdging)
            {
                returnString += GetEdgeMaterialDescription(optimizedPanel);
            }

            if (settingsOptimizer.GroupByLabeling)
            {
                // When panel and group names are shown on screen, the name with its root parent group is
                // used, so same-named panels from different products stay apart; otherwise the
                // plain name is used.
                returnString += settingsOptimizer.DrawingScreenPieceSymbolOption == DrawingPieceSymbolOption.PanelNameAndGroupName
                    ? optimizedPanel.NameWithRootParentGroup
                    : optimizedPanel.Name;
            }

            return returnString;
        }

        private string GetEdgeMaterialDescription(IOptimizedPanel optimized)
        {
            return optimized.Edging.Length1MaterialUID + DIVIDER +
                   optimized.Edging.Length2MaterialUID + DIVIDER +
                   optimized.Edging.Width1MaterialUID + DIVIDER +
                   optimized.Edging.Width2MaterialUID + DIVIDER;
        }
    }
}
