/*
 * Exception type with the usual four constructors. The protected serialization constructor,
 * together with the Serializable attribute, lets instances be serialized like other exceptions.
 */
namespace LorlaLia.ImportExport
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class IdentityIndexNotFoundException : Exception
    {
        public IdentityIndexNotFoundException()
        {
        }

        public IdentityIndexNotFoundException(string message) : base(message)
        {
        }

        public IdentityIndexNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        protected IdentityIndexNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
