/*
 * Implements IPieceLayoutOccurances through a parameterless constructor and Generate, which
 * receives the unique optimized layouts together with every optimized sheet.
 */
using System.Collections.Generic;

using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class PieceLayoutOccurances : IPieceLayoutOccurances
    {
        public PieceLayoutOccurances()
        {
            
        }
        public void Generate(IEnumerable<IUniqueOptimizedSheet> optimizedUniqueLayouts,IEnumerable<IOptimizedSheet> optimizedSheets)
        {
            
        }
    }
}
