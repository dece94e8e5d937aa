/*
 * Exception thrown when the settings name an optimization type that the optimizer does not handle.
 */
using System;

namespace LorlaLia.Optimize
{
    [Serializable]
    public class OptimizertionTypeNotRecognizedException : Exception
    {
        public OptimizertionTypeNotRecognizedException()
            : base()
        {
        }
    }
}
