/*
 * Holds the parsed holes for each of a panel's four sides. The parameterless constructor leaves
 * four empty lists. The other constructor parses each side's text with the holes factory and
 * passes the rotation flag to every Parse call instead of swapping sizes itself.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Holes.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPanelHoles : IOptimizedPanelHoles
    {
        public OptimizedPanelHoles() 
        {
            Length1Holes = new List<IHole>();
            Length2Holes = new List<IHole>();
            Width1Holes = new List<IHole>();
            Width2Holes = new List<IHole>();
        }

        public OptimizedPanelHoles(IHolesFactory holesFactory, string length1, string length2, string width1, string width2, bool isRotated)
        {
            // Width sides are parsed before length sides, each with the same rotation flag.
            Width1Holes = holesFactory.Parse(width1, isRotated);
            Width2Holes = holesFactory.Parse(width2, isRotated);

            Length1Holes = holesFactory.Parse(length1, isRotated);
            Length2Holes = holesFactory.Parse(length2, isRotated);
        }

        public IEnumerable<IHole> Width1Holes { get; private set; }
        public IEnumerable<IHole> Width2Holes { get; private set; }
        public IEnumerable<IHole> Length1Holes { get; private set; }
        public IEnumerable<IHole> Length2Holes { get; private set; }
    }
}
