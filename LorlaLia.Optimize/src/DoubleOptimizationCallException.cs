/*
 * Serializable exception that carries no message or data of its own.
 */
using System;

namespace LorlaLia.Optimize
{
    [Serializable]
    public class DoubleOptimizationCallException : Exception
    {
        public DoubleOptimizationCallException()
            : base()
        {
        }
    }    
}
