/*
 * Defines the exception thrown when a fraction is given a zero denominator.
 */
using System;

namespace LorlaLia.Measurements.Maths
{
    [Serializable]
    public class FractionDenominatorCannotBeZeroException : Exception
    {
    }
}
