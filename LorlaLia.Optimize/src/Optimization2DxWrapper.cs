/*
 * Creates one Optimization2DX when constructed and exposes it read-only, so all users of a wrapper
 * share it.
 */
using LorlaLia.Optimize.Interfaces;
using optimal2dx;

namespace LorlaLia.Optimize
{
    public class Optimization2DxWrapper : IOptimization2DxWrapper
    {
        public Optimization2DxWrapper()
        {
            Optimization2Dx = new Optimization2DX();
        }

        public Optimization2DX Optimization2Dx { get; private set; }
    }
}
