/*
 * Exception type with the usual four constructors, marked Serializable so the protected
 * constructor can restore it from serialized data; none of the constructors add fields or state
 * beyond the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Domain.Job
{
    [Serializable]
    public class InputItemTypeKeyNotFoundException : Exception
    {

        public InputItemTypeKeyNotFoundException()
        {
        }

        public InputItemTypeKeyNotFoundException(string message)
            : base(message)
        {

        }

        public InputItemTypeKeyNotFoundException(string message, Exception inner)
            : base(message, inner)
        {

        }

        /// <summary>
        /// Serialization constructor; the base Exception reads the message and inner exception back
        /// from the info.
        /// </summary>
        protected InputItemTypeKeyNotFoundException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {

        }
    }
}
