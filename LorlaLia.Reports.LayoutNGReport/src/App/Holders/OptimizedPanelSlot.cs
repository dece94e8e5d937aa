using LorlaLia.Optimize.Interfaces;

namespace App.Holders
{
    /// <summary>
    /// Pairs an optimised panel with the count of panels of its size.
    /// </summary>
    internal sealed class OptimizedPanelSlot
    {
        public IOptimizedPanel Panel;
        public int Index;

        public OptimizedPanelSlot(IOptimizedPanel panel, int index)
        {
            Panel = panel;
            Index = index;
        }
    }
}
