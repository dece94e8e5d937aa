/*
 * Implementations take a sequence of argument strings for processing.
 */
using System.Collections.Generic;

namespace LorlaLia.Interfaces
{
    public interface IArgumentList
    {
        void ProcessArguments(IEnumerable<string> args);
    }
}
