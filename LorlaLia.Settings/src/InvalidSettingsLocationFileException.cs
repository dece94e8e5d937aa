/*
 * Declares a serializable exception for a settings file found in an invalid location, offering the
 * usual Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Settings
{
    /// <summary>
    /// Thrown when the settings file is not in a valid location.
    /// </summary>
    [Serializable]
    public class InvalidSettingsLocationFileException : Exception
    {
        public InvalidSettingsLocationFileException()
        {
        }

        public InvalidSettingsLocationFileException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException, so the original failure stays visible.
        /// </summary>
        public InvalidSettingsLocationFileException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception during deserialization; the base constructor restores message and
        /// inner exception from the serialized data.
        /// </summary>
        protected InvalidSettingsLocationFileException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
