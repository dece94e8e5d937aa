/*
 * Plain mutable hole record holding X and Y position, Z depth and diameter as doubles.
 */
using LorlaLia.Domain.Holes.Interfaces;

namespace LorlaLia.Domain.Holes
{
    public class Hole : IHole
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double Diameter { get; set; }
    }
}
