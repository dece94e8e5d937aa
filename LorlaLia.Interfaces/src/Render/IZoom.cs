/*
 * Returns a smaller or a larger zoom value derived from the current one.
 */
namespace LorlaLia.Interfaces.Render
{
    public interface IZoom
    {
        float Reduce(float current);

        float Enlarge(float current);
    }
}
