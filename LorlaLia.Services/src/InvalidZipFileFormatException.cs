/*
 * Signals that a chosen restore file is not a zip archive.
 */
namespace LorlaLia.Services
{
    using System;

    public class InvalidZipFileFormatException : Exception
    {
        public InvalidZipFileFormatException()
        {
        }
    }
}
