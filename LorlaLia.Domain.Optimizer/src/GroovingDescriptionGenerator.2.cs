/*
 * Builds a text description of a panel's grooving by concatenating the groove values of each edge
 * in a fixed order: length 1, length 2, width 1, then width 2. Every value is followed by the "<|"
 * separator. An edge with no grooves adds a marker naming that edge as disabled, so which edges
 * are empty is recorded in the text. OptimizedPanelUniqueKeyGenerator appends the result to a
 * panel key when grouping by grooving is on.
 */
namespace LorlaLia.Domain.Optimizer
{
    using System.Linq;

    using LorlaLia.Optimize.Interfaces;

    public class GroovingDescriptionGenerator
    {
        public GroovingDescriptionGenerator()
        {
        }

        /// <summary>
        /// Each groove adds four values in the order Offset, Width, Depth, Length, using the
        /// default string form of each value. For example, one length-1 groove with Offset 10,
        /// Width 4, Depth 8 and Length 600, and no other grooves, gives
        /// "10&lt;|4&lt;|8&lt;|600&lt;|length2Disabled&lt;|width1Disabled&lt;|width2Disabled&lt;|".
        /// </summary>
        public string GetGroovingDescription(IOptimizedPanelGrooving grooving)
        {
            const string separator = "<|";
            var uniqueKeyDescription = string.Empty;
            // The empty check comes before the loop, and the loop adds nothing when the check is
            // true, so an edge gives either its marker or its values, never both.
            if (!grooving.Length1Groovings.Any())
            {
                uniqueKeyDescription += "length1Disabled" + separator; 
            }

            foreach (var g in grooving.Length1Groovings)
            {
                uniqueKeyDescription += g.Offset + separator;
                uniqueKeyDescription += g.Width + separator;
                uniqueKeyDescription += g.Depth + separator;
                uniqueKeyDescription += g.Length + separator;                
            }
            
            if (!grooving.Length2Groovings.Any())
            {
                uniqueKeyDescription += "length2Disabled" + separator; 
            }

            foreach (var g in grooving.Length2Groovings)
            {
                uniqueKeyDescription += g.Offset + separator;
                uniqueKeyDescription += g.Width + separator;
                uniqueKeyDescription += g.Depth + separator;
                uniqueKeyDescription += g.Length + separator;                
            }

            if (!grooving.Width1Groovings.Any())
            {
                uniqueKeyDescription += "width1Disabled" + separator; 
            }

            foreach (var g in grooving.Width1Groovings)
            {
                uniqueKeyDescription += g.Offset + separator;
                uniqueKeyDescription += g.Width + separator;
                uniqueKeyDescription += g.Depth + separator;
                uniqueKeyDescription += g.Length + separator;                
            }
            
            if (!grooving.Width2Groovings.Any())
            {
                uniqueKeyDescription += "width2Disabled" + separator; 
            }

            foreach (var g in grooving.Width2Groovings)
            {
                uniqueKeyDescription += g.Offset + separator;
                uniqueKeyDescription += g.Width + separator;
                uniqueKeyDescription += g.Depth + separator;
                uniqueKeyDescription += g.Length + separator;                
            }

            // The result is never empty, because every edge adds either its disabled marker or
            // four fields per groove.
            return uniqueKeyDescription;
        }
    }
}
