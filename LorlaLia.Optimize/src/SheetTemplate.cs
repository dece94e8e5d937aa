/*
 * Groups a named set of optimized sheets with a layout description; ToString returns Name, so it
 * is null until Name is set.
 */
using System.Collections.Generic;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class SheetTemplate
    {
        public SheetTemplate()
        {
            OptimizedSheets = new List<IOptimizedSheet>();
        }

        public List<IOptimizedSheet> OptimizedSheets { get; private set; }
        public string LayoutDescription { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
