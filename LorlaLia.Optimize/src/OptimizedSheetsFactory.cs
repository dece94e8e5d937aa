/*
 * Returns a new, empty sheet collection on every call, never a shared one.
 */
using LorlaLia.Optimize.Interfaces;


namespace LorlaLia.Optimize
{
    public class OptimizedSheetsFactory : IOptimizedSheetsFactory
    {
        #region Methods (1)

        // Public Methods (1)

        public IOptimizedSheets Create()
        {
            return new OptimizedSheets();
        }

        #endregion Methods
    }
}
