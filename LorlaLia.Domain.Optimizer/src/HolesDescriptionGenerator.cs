/*
 * Builds a text fingerprint of a panel's holes for the grouping key, covering Length1, Length2,
 * Width1 and Width2 in that fixed order, so panels with the same holes at the same places share a
 * key.
 */
using System.Linq;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
    public class HolesDescriptionGenerator
    {
        public HolesDescriptionGenerator()
        {
        }

        /// <summary>
        /// Each hole adds X, Y, Z and Diameter, each followed by the divider, and a side with no
        /// holes adds its marker instead. Example: Length1 empty and one hole at 32, 9, 12 with
        /// diameter 5 on Length2, other sides empty, gives
        /// Holes1L&lt;|32&lt;|9&lt;|12&lt;|5&lt;|Holes1W&lt;|Holes2W&lt;|. Holes keep their listed
        /// order, so the same holes listed in another order give a different string.
        /// </summary>
        public string GetHolesDescription(IOptimizedPanelHoles holes)
        {
            string DIVIDER = "<|";

            string returnString = "";

            if (!holes.Length1Holes.Any())
                returnString += "Holes1L" + DIVIDER;

            foreach (var hole in holes.Length1Holes)
            {
                returnString += hole.X + DIVIDER;
                returnString += hole.Y + DIVIDER;
                returnString += hole.Z + DIVIDER;
                returnString += hole.Diameter + DIVIDER;
            }

            if (!holes.Length2Holes.Any())
                returnString += "Holes2L" + DIVIDER;

            foreach (var hole in holes.Length2Holes)
            {
                returnString += hole.X + DIVIDER;
                returnString += hole.Y + DIVIDER;
                returnString += hole.Z + DIVIDER;
                returnString += hole.Diameter + DIVIDER;
            }

            if (!holes.Width1Holes.Any())
                returnString += "Holes1W" + DIVIDER;

            foreach (var hole in holes.Width1Holes)
            {
                returnString += hole.X + DIVIDER;
                returnString += hole.Y + DIVIDER;
                returnString += hole.Z + DIVIDER;
                returnString += hole.Diameter + DIVIDER;
            }

            if (!holes.Width2Holes.Any())
                returnString += "Holes2W" + DIVIDER;

            foreach (var hole in holes.Width2Holes)
            {
                returnString += hole.X + DIVIDER;
                returnString += hole.Y + DIVIDER;
                returnString += hole.Z + DIVIDER;
                returnString += hole.Diameter + DIVIDER;
            }

            return returnString;
        }
    }
}
