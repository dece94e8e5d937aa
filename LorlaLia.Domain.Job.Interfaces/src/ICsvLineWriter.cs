/*
 * Turns a sequence of objects into one CSV line, returned as a string.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface ICsvLineWriter
    {
        string Write(IEnumerable<object> items);
    }
}
