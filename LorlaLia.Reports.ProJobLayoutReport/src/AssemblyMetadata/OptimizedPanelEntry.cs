/*
 * Pairs an optimized panel with an integer index in a mutable holder whose public fields the
 * constructor sets.
 */
using LorlaLia.Optimize.Interfaces;

namespace AssemblyMetadata
{
  internal class OptimizedPanelEntry
  {
    #region Fields

    public IOptimizedPanel Panel;
    public int Index;

    #endregion

    #region Constructors

    public OptimizedPanelEntry(IOptimizedPanel panel, int index)
    {
      Panel = panel;
      Index = index;
    }

    #endregion
  }
}
