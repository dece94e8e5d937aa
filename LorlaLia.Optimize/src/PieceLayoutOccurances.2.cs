/*
 * Takes unique optimized layouts and optimized sheets through Generate, which returns no value and
 * keeps no state.
 */
using System.Collections.Generic;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize {
  public class PieceLayoutOccurances : IPieceLayoutOccurances {
    public PieceLayoutOccurances() {}

    public void Generate(IEnumerable<IUniqueOptimizedSheet> optimizedUniqueLayouts,
      IEnumerable<IOptimizedSheet> optimizedSheets) {}
  }
}
