/*
 * Defines a serializable exception that adds nothing to the base Exception and offers the usual
 * constructors: none, message, and message with an inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Domain.Materials
{
    [Serializable]
    public class MaterialTypeNotRecognizedException : Exception
    {
        public MaterialTypeNotRecognizedException()
        {
        }

        public MaterialTypeNotRecognizedException(string message) : base(message)
        {
        }

        public MaterialTypeNotRecognizedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The runtime's serialization calls this to rebuild a serialized exception; a
        /// [Serializable] exception without it cannot be deserialized.
        /// </summary>
        protected MaterialTypeNotRecognizedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
