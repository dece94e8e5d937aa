/*
 * Exception that MaterialsImporter throws when one incoming batch holds the same material name
 * more than once. It adds no members, and its protected serialization constructor lets
 * [Serializable] instances be rebuilt from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Materials
{
    [Serializable]
    public class DuplicateMaterialNameException : Exception
    {
        public DuplicateMaterialNameException()
        {
        }

        public DuplicateMaterialNameException(string message)
            : base(message)
        {
        }

        public DuplicateMaterialNameException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DuplicateMaterialNameException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
