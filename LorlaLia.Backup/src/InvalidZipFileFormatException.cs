/*
 * RestoreService catches this around the data restore and shows a format message.
 */
namespace LorlaLia.Backup
{
    using System;

    public class InvalidZipFileFormatException : Exception
    {
    }
}
