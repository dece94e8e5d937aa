/*
 * Runs a single per-sheet symbol number assigner over a sequence of optimized sheets, passing each
 * sheet to it in enumeration order.
 */
using System.Collections.Generic;

using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPartSymbolNumberAssigner : IOptimizedPartSymbolNumberAssigner
    {
        readonly OptimizedPartSymbolNumberAssignerForSheet optimizedPartSymbolNumberAssignerForSheet;

        public OptimizedPartSymbolNumberAssigner(OptimizedPartSymbolNumberAssignerForSheet optimizedPartSymbolNumberAssignerForSheet)
        {
            this.optimizedPartSymbolNumberAssignerForSheet = optimizedPartSymbolNumberAssignerForSheet;
        }

        /// <summary>
        /// The same per-sheet assigner instance handles every sheet, so sheet order decides the
        /// order of its updates; an empty sequence changes nothing.
        /// </summary>
        public void Update(IEnumerable<IOptimizedSheet> optimizedSheets)
        {
            foreach (var sheet in optimizedSheets)
            {
                optimizedPartSymbolNumberAssignerForSheet.Update(sheet);
            }
        }
    }
}
