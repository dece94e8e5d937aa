/*
 * Serializable exception with only a parameterless constructor, so it carries no message.
 */
using System;

namespace LorlaLia.Optimize
{
    [Serializable]
    public class OptimizertionTypeNotRecognizedException : Exception
    {
        #region Constructors (1)

        public OptimizertionTypeNotRecognizedException() {}

        #endregion Constructors
    }
}
