/*
 * Declares an exception with no state or behavior of its own; each constructor passes its
 * arguments unchanged to the matching System.Exception constructor.
 */
using System;

namespace LorlaLia.Domain.Optimizer
{
    [Serializable]
    public class OptimizedResultsForMaterialAlreadyInCollectionException : Exception
    {
        public OptimizedResultsForMaterialAlreadyInCollectionException()
            : base()
        {

        }

        public OptimizedResultsForMaterialAlreadyInCollectionException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// The inner exception becomes InnerException, so the original cause stays available.
        /// </summary>
        public OptimizedResultsForMaterialAlreadyInCollectionException(string message, System.Exception inner)
            : base(message, inner)
        {

        }

        /// <summary>
        /// Together with the Serializable attribute, this constructor lets binary serialization
        /// rebuild the exception from its stored data.
        /// </summary>
        protected OptimizedResultsForMaterialAlreadyInCollectionException(System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
