/*
 * A dedicated exception type with no extra data of its own; each constructor passes its arguments
 * straight to System.Exception.
 */
namespace LorlaLia.Domain.Optimizer
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class NoSubSheetsForMaterialException : Exception
    {
        public NoSubSheetsForMaterialException()
        {
        }

        public NoSubSheetsForMaterialException(string message)
            : base(message)
        {
        }

        public NoSubSheetsForMaterialException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// The serialization constructor used when the exception is rebuilt from serialized data;
        /// both arguments go to the base class.
        /// </summary>
        protected NoSubSheetsForMaterialException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
