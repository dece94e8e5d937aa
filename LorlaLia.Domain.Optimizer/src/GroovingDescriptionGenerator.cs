/*
 * Builds a text fingerprint of a panel's grooves, side by side, in the fixed order Length1,
 * Length2, Width1, Width2. The key generator appends it to a panel's grouping key, so panels group
 * together only when their grooves match exactly.
 */
using System.Linq;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class GroovingDescriptionGenerator
    {
        public GroovingDescriptionGenerator()
        {
        }

        /// <summary>
        /// A side with no grooves writes its own marker instead of nothing, so a lone groove on
        /// Length1 and the same groove on Length2 give different strings. Example: one groove with
        /// offset 10, width 4, depth 8 and length 500 on Length1 only gives
        /// 10&lt;|4&lt;|8&lt;|500&lt;|Grooving2L&lt;|Grooving1W&lt;|Grooving2W&lt;|.
        /// </summary>
        public string GetGroovingDescription(IOptimizedPanelGrooving grooving)
        {
            // This is the same divider the key generator uses, so these parts read as one
            // continuous list inside the key.
            string DIVIDER = "<|";

            string returnString = "";

            if (!grooving.Length1Groovings.Any())
                returnString += "Grooving1L" + DIVIDER;

            foreach (var groove in grooving.Length1Groovings)
            {
                returnString += groove.Offset + DIVIDER;
                returnString += groove.Width + DIVIDER;
                returnString += groove.Depth + DIVIDER;
                returnString += groove.Length + DIVIDER;
            }

            if (!grooving.Length2Groovings.Any())
                returnString += "Grooving2L" + DIVIDER;

            foreach (var groove in grooving.Length2Groovings)
            {
                returnString += groove.Offset + DIVIDER;
                returnString += groove.Width + DIVIDER;
                returnString += groove.Depth + DIVIDER;
                returnString += groove.Length + DIVIDER;
            }

            if (!grooving.Width1Groovings.Any())
                returnString += "Grooving1W" + DIVIDER;

            foreach (var groove in grooving.Width1Groovings)
            {
                returnString += groove.Offset + DIVIDER;
                returnString += groove.Width + DIVIDER;
                returnString += groove.Depth + DIVIDER;
                returnString += groove.Length + DIVIDER;
            }

            if (!grooving.Width2Groovings.Any())
                returnString += "Grooving2W" + DIVIDER;

            foreach (var groove in grooving.Width2Groovings)
            {
                returnString += groove.Offset + DIVIDER;
                returnString += groove.Width + DIVIDER;
                returnString += groove.Depth + DIVIDER;
                returnString += groove.Length + DIVIDER;
            }

            return returnString;
        }
    }
}
