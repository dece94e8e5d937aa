/*
 * Builds Trim objects from integer distances, which widen to double, in top, left, bottom, right
 * order.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class TrimFactory
    {
        public TrimFactory()
        {
        }

        public ITrim Create(int top, int left, int bottom, int right)
        {
            return new Trim(top, left, bottom, right);
        }
    }
}
