/*
 * Declares an exception type with no members of its own; each constructor passes its arguments
 * unchanged to the matching Exception constructor.
 */
using System;

namespace LorlaLia.Domain.Materials.Interfaces
{
    [Serializable]
    public class UnrecognizedUIDException : Exception
    {
        public UnrecognizedUIDException() : base() { }
        public UnrecognizedUIDException(string message) : base(message) { }
        public UnrecognizedUIDException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// The formatter calls this when deserializing; the base class restores the message and
        /// inner exception.
        /// </summary>
        protected UnrecognizedUIDException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
