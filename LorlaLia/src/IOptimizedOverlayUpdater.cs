/*
 * Contract with a single parameterless Update call that refreshes the optimized overlay.
 */
namespace LorlaLia
{
    public interface IOptimizedOverlayUpdater
    {
        void Update();
    }
}
