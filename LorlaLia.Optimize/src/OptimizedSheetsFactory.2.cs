/*
 * Creates a new OptimizedSheets instance on every call and returns it as IOptimizedSheets.
 */
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedSheetsFactory : IOptimizedSheetsFactory
    {
        public IOptimizedSheets Create()
        {
            return new OptimizedSheets();
        }
    }
}
