/*
 * Holds the parsed grooves for each of a panel's four sides. The parameterless constructor gives
 * four empty lists. The other constructor parses each side's text through the grooving factory,
 * reading width sides against the panel width and length sides against the panel length.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Grooving.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPanelGrooving : IOptimizedPanelGrooving
    {
        public OptimizedPanelGrooving()
        {
            Length1Groovings = new List<IGrooving>();
            Length2Groovings = new List<IGrooving>();
            Width1Groovings = new List<IGrooving>();
            Width2Groovings = new List<IGrooving>();
        }

        public OptimizedPanelGrooving(IGroovingFactory holesFactory, string panelWidth, string panelLength, string length1, string length2, string width1, string width2)
        {
            // Width sides are parsed before length sides. Each Parse call gets the side's text and
            // that side's size.
            Width1Groovings = holesFactory.Parse(width1, panelWidth);
            Width2Groovings = holesFactory.Parse(width2, panelWidth);

            Length1Groovings = holesFactory.Parse(length1, panelLength);
            Length2Groovings = holesFactory.Parse(length2, panelLength);
        }

        public IEnumerable<IGrooving> Width1Groovings { get; private set; }
        public IEnumerable<IGrooving> Width2Groovings { get; private set; }
        public IEnumerable<IGrooving> Length1Groovings { get; private set; }
        public IEnumerable<IGrooving> Length2Groovings { get; private set; }
    }
}
