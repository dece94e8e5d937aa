/*
 * Runs an optimization, either with no arguments or with explicit run event arguments.
 */
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IOptimizationRunner
    {
        void RunOptimization();

        void RunOptimization(OptimizerRunEventArgs optimizerRunEventArgs);
    }
}
