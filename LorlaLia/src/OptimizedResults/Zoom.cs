/*
 * Steps the layout diagram's scale. Below 1 each step multiplies or divides by 0.9, so zooming in
 * undoes a zoom out exactly; from 1 up each step adds or takes away 0.1.
 */
using LorlaLia.Interfaces.Render;

namespace LorlaLia.OptimizedResults
{
    public class Zoom : IZoom
    {
        public float Reduce(float current)
        {
            return current < 1f ? current * 0.9f : current - 0.1f;
        }

        public float Enlarge(float current)
        {
            return current < 1f ? current / 0.9f : current + 0.1f;
        }
    }
}
