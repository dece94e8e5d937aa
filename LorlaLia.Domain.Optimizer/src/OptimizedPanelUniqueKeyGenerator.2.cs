/*
 * Builds a text key for an optimized panel so that panels can be grouped. The key always starts
 * with the panel's position and the material UID of its linked input piece. Hole, grooving, edging
 * and name parts follow, each added only when the matching GroupBy setting is on. Panels whose
 * enabled parts all match end up with the same key. The hole and grooving parts come from the two
 * description generators created in the constructor.
 */
namespace LorlaLia.Domain.Optimizer
{
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Settings.Interfaces;

    public class OptimizedPanelUniqueKeyGenerator
    {
        private const string Separator = "<|";

        private readonly ISettingsOptimizer settings;

        private readonly HolesDescriptionGenerator holesDescriptionGenerator;

        private readonly GroovingDescriptionGenerator groovingDescriptionGenerator;

        public OptimizedPanelUniqueKeyGenerator(
            ISettingsOptimizer settingsOptimizer)
        {
            this.settings = settingsOptimizer;

            this.holesDescriptionGenerator = new HolesDescriptionGenerator();
            this.groovingDescriptionGenerator = new GroovingDescriptionGenerator();
        }

        public string Generate(IOptimizedPanel optimizedPanel)
        {
            // With every GroupBy flag off, the key is only the position, a separator, the material
            // UID and a separator. The order of the parts that follow is fixed, so changing it
            // changes every key.
            var uniqueKeyDescription = optimizedPanel.Position + Separator + optimizedPanel.LinkedOptimizationInputPiece.MaterialUid + Separator;

            if (this.settings.GroupByHoles)
            {
                uniqueKeyDescription += this.holesDescriptionGenerator.GetHolesDescription(optimizedPanel.Holes);
            }

            if (this.settings.GroupByGrooving)
            {
                uniqueKeyDescription += this.groovingDescriptionGenerator.GetGroovingDescription(optimizedPanel.Grooving);
            }

            if (this.settings.GroupByEdging)
            {
                uniqueKeyDescription += CreateUniqueKeyDescriptionForEdging(optimizedPanel);
            }
            
            if (this.settings.GroupByLabeling)
            {
                // The name is appended last with no trailing separator, which makes it the only
                // part not closed by "<|".
                uniqueKeyDescription += optimizedPanel.Name;
            }

            return uniqueKeyDescription;
        }

        /// <summary>
        /// Lists the four edge material UIDs in the order length 1, length 2, width 1, width 2,
        /// each followed by the separator. A null UID becomes an empty field, because concatenating
        /// null into a string adds nothing.
        /// </summary>
        private string CreateUniqueKeyDescriptionForEdging(IOptimizedPanel panel)
        {            
            return panel.Edging.Length1MaterialUID + Separator + 
                   panel.Edging.Length2MaterialUID + Separator + 
                   panel.Edging.Width1MaterialUID + Separator + 
                   panel.Edging.Width2MaterialUID + Separator;
        }
    }
}
