/*
 * Follows the standard exception pattern, with public constructors for no message, a message, or a
 * message with a wrapped cause.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Domain.Optimizer
{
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
        /// Runtime serialization calls this constructor to rebuild the exception; without it,
        /// deserializing a thrown instance fails even with the Serializable attribute.
        /// </summary>
        protected NoSubSheetsForMaterialException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
