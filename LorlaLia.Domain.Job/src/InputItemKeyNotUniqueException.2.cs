/*
 * Exception type with the standard constructor set: empty, message only, message with inner
 * exception, and the protected serialization constructor used by runtime deserialization because
 * of the Serializable attribute.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Domain.Job
{
    [Serializable]
    public class InputItemKeyNotUniqueException : Exception
    {

        public InputItemKeyNotUniqueException()
        {
        }

        public InputItemKeyNotUniqueException(string message)
            : base(message)
        {

        }

        public InputItemKeyNotUniqueException(string message, Exception inner)
            : base(message, inner)
        {

        }

        /// <summary>
        /// Rebuilds the exception from serialized data; all state is restored by the base
        /// Exception.
        /// </summary>
        protected InputItemKeyNotUniqueException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {

        }
    }
}
