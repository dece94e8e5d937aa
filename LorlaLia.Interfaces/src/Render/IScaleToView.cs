/*
 * Computes a float scale from the container's height and width and the view's height and width.
 */
namespace LorlaLia.Interfaces.Render
{
    public interface IScaleToView
    {
        float Scale(double containerHeight, double containerWidth,
                     double viewHeight, double viewWidth);
    }
}
