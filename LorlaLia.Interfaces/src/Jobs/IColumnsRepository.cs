/*
 * Loads and saves column settings as a string-to-string dictionary.
 */
using System.Collections.Generic;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IColumnsRepository
    {
        Dictionary<string, string> Load();

        void Save(Dictionary<string, string> columns);
    }
}
