/*
 * An exception type for an input item type that is not recognised, with the usual set of
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.InputItems
{
    [Serializable]
    public class InputItemTypeNotRecognizedException : Exception
    {
        public InputItemTypeNotRecognizedException()
        {
        }

        public InputItemTypeNotRecognizedException(string message) : base(message)
        {
        }

        public InputItemTypeNotRecognizedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// This is the serialization constructor that goes with [Serializable], so instances can be
        /// rebuilt from SerializationInfo.
        /// </summary>
        protected InputItemTypeNotRecognizedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
