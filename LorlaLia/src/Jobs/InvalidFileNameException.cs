/*
 * Serializable exception type with only a parameterless constructor, so it carries no message or
 * data of its own.
 */
using System;

namespace LorlaLia.Jobs
{
    [Serializable]
    public class InvalidFileNameException : Exception
    {
        public InvalidFileNameException() {}
    }

}
