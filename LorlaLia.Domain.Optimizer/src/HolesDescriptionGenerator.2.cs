/*
 * Builds a text description of a panel's holes from each edge's hole values, in the order length
 * 1, length 2, width 1, width 2. Every value ends with the "<|" separator. An edge with no holes
 * adds a marker naming that edge as disabled instead. OptimizedPanelUniqueKeyGenerator appends the
 * result to a panel key when grouping by holes is on.
 */
namespace LorlaLia.Domain.Optimizer
{
    using System.Linq;

    using LorlaLia.Optimize.Interfaces;

    public class HolesDescriptionGenerator
    {
        public HolesDescriptionGenerator()
        {
        }

        /// <summary>
        /// Each hole adds X, Y, Z and Diameter in that order. For example, a single length-2 hole
        /// at X 32, Y 9, Z 12 with Diameter 5, and no other holes, gives
        /// "length1Disabled&lt;|32&lt;|9&lt;|12&lt;|5&lt;|width1Disabled&lt;|width2Disabled&lt;|".
        /// </summary>
        public string GetHolesDescription(IOptimizedPanelHoles holes)
        {
            const string Separator = "<|";
            var uniqueKeyDescription = string.Empty;

            // The marker is written only when the edge has no holes, and the loop that follows
            // then adds nothing, so each edge contributes one form or the other.
            if (!holes.Length1Holes.Any())
            {
                uniqueKeyDescription += "length1Disabled" + Separator; 
            }

            foreach (var holeL1 in holes.Length1Holes)
            {
                uniqueKeyDescription += holeL1.X + Separator;
                uniqueKeyDescription += holeL1.Y + Separator;
                uniqueKeyDescription += holeL1.Z + Separator;
                uniqueKeyDescription += holeL1.Diameter + Separator;
            }

            if (!holes.Length2Holes.Any())
            {
                uniqueKeyDescription += "length2Disabled" + Separator; 
            }

            foreach (var holeL2 in holes.Length2Holes)
            {
                uniqueKeyDescription += holeL2.X + Separator;
                uniqueKeyDescription += holeL2.Y + Separator;
                uniqueKeyDescription += holeL2.Z + Separator;
                uniqueKeyDescription += holeL2.Diameter + Separator;
            }

            if (!holes.Width1Holes.Any())
            {
                uniqueKeyDescription += "width1Disabled" + Separator; 
            }
             
            foreach (var holeW1 in holes.Width1Holes)
            {
                uniqueKeyDescription += holeW1.X + Separator;
                uniqueKeyDescription += holeW1.Y + Separator;
                uniqueKeyDescription += holeW1.Z + Separator;
                uniqueKeyDescription += holeW1.Diameter + Separator;
            }

            if (!holes.Width2Holes.Any())
            {
                uniqueKeyDescription += "width2Disabled" + Separator; 
            }
             
            foreach (var holeW2 in holes.Width2Holes)
            {
                uniqueKeyDescription += holeW2.X + Separator;
                uniqueKeyDescription += holeW2.Y + Separator;
                uniqueKeyDescription += holeW2.Z + Separator;
                uniqueKeyDescription += holeW2.Diameter + Separator;
            }

            // The text always has at least four separator-terminated fields, one marker or one set
            // of hole values per edge.
            return uniqueKeyDescription;
        }
    }
}
