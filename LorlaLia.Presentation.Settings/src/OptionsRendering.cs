/*
 * Builds a new list of line-thickness or font-size choices on every call.
 */
using System.Collections.Generic;

namespace LorlaLia.Presentation.Settings
{
    public class OptionsRendering
    {
        public OptionsRendering()
        {
        }


        public List<int> GetLineThicknesses()
        {
            var items = new List<int>();
            // The bound 11 is exclusive, so the values run from 1 to 10.
            for (int i = 1; i < 11; i++)
            {
                items.Add(i);
            }
            return items;
        }

        public List<int> GetFontSizes()
        {
            var items = new List<int>();
            // The values run from 8 to 100, 93 in all.
            for (int i = 8; i < 101; i++)
            {
                items.Add(i);
            }
            return items;
        }
    }
}
