/*
 * Pairs an optimized panel with a count in public fields that callers can reassign after
 * construction.
 */
namespace LorlaLia.Reports.JobLayoutReport
{
  using LorlaLia.Optimize.Interfaces;

  public class GroupedPanelWrapper
  {
    public IOptimizedPanel Panel;
    public int Qty;

    public GroupedPanelWrapper(IOptimizedPanel panel, int qty)
    {
      Panel = panel;
      Qty = qty;
    }
  }
}
