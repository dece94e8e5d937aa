/*
 * Defines an exception type with no data of its own beyond what Exception holds; each constructor
 * only passes its message, inner exception or serialization state to the base class.
 */
using System;

namespace LorlaLia.Domain.Materials
{
    [Serializable]
    public class InvalidUIDException : Exception
    {
        public InvalidUIDException()
        {
        }

        public InvalidUIDException(string message) : base(message)
        {
        }

        public InvalidUIDException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized state, which the Serializable attribute on the
        /// class relies on.
        /// </summary>
        protected InvalidUIDException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
