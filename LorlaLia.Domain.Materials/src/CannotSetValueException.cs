/*
 * Declares a serializable exception whose constructors pass an optional message and inner
 * exception straight to the base Exception type.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
#endregion

namespace LorlaLia.Domain.Materials
{
    [Serializable]
    public class CannotSetValueException : Exception
    {
        #region Constructors
        public CannotSetValueException()
        { }

        public CannotSetValueException(string message)
            : base(message)
        { }

        public CannotSetValueException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Runtime serialization calls this constructor to rebuild the exception's base state from
        /// the stored data.
        /// </summary>
        protected CannotSetValueException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
        #endregion
    }
}
