/*
 * Exception for an unrecognised material type, with the standard constructors for message and
 * inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Domain.Materials
{
    [Serializable]
    public class MaterialTypeNotRecognizedException : Exception
    {
        public MaterialTypeNotRecognizedException()
            : base()
        {
        }

        public MaterialTypeNotRecognizedException(string message)
            : base(message)
        {
        }

        public MaterialTypeNotRecognizedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, which the Serializable attribute on the
        /// class relies on.
        /// </summary>
        protected MaterialTypeNotRecognizedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
