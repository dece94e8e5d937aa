/*
 * Defines an exception for edging import format errors with the four usual Exception constructors;
 * the protected constructor rebuilds it from serialized data, matching the Serializable attribute.
 */
namespace LorlaLia.Materials
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    public class InvalidEdgingImportFormatException : Exception
    {
        public InvalidEdgingImportFormatException()
        {
        }

        public InvalidEdgingImportFormatException(string message)
            : base(message)
        {
        }

        public InvalidEdgingImportFormatException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Required alongside Serializable so the base Exception state is restored on
        /// deserialization.
        /// </summary>
        protected InvalidEdgingImportFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
