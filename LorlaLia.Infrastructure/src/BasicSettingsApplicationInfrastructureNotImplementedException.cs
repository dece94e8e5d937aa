/*
 * Defines the exception type used by this infrastructure layer, with the four standard exception
 * constructors that only pass their arguments to the base Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Infrastructure
{
    [Serializable]
    public class BasicSettingsApplicationInfrastructureNotImplementedException : Exception
    {
        public BasicSettingsApplicationInfrastructureNotImplementedException()
        {
        }

        public BasicSettingsApplicationInfrastructureNotImplementedException(string message) : base(message)
        {
        }

        public BasicSettingsApplicationInfrastructureNotImplementedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor, which lets the [Serializable] type be rebuilt from
        /// SerializationInfo when it is deserialized.
        /// </summary>
        protected BasicSettingsApplicationInfrastructureNotImplementedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
