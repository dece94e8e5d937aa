/*
 * Loads and saves string-to-string material substitutions; Load takes the dictionary by ref, so an
 * implementation may replace the caller's instance.
 */
using System.Collections.Generic;

namespace LorlaLia.Interfaces
{
    public interface IMaterialSubstitutes
    {
        void Load(ref Dictionary<string, string> materials);

        void Save(Dictionary<string, string> materials);
    }
}
