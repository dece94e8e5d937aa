/*
 * Gives a read-only X and Y offset, as ints, for rendering optimization output.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsOptimizationRenderOffset
    {
        int XPosition { get; }
        int YPosition { get; }
    }
}
