/*
 * Supplies new lists of selectable rendering sizes, freshly built on each call, so callers may
 * change them freely.
 */
using System.Collections.Generic;

namespace LorlaLia.Rendering
{
    public class Options
    {
        public Options()
        {
        }

        public List<int> GetLineThicknesses()
        {
            List<int> lineThicknesses = new List<int>();

            // Yields 1 through 10.
            for (int j = 1; j < 11; j++)
            {
                lineThicknesses.Add(j);
            }

            return lineThicknesses;
        }

        public List<int> GetFontSizes()
        {
            List<int> fontSizes = new List<int>();

            // Yields 8 through 100 inclusive, which is 93 sizes.
            for (int j = 8; j < 101; j++)
            {
                fontSizes.Add(j);
            }

            return fontSizes;
        }
    }
}
