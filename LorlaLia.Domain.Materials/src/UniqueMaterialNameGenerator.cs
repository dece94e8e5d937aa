/*
 * Picks a name that no item in the list already uses. If the given name is free it is returned as
 * is; otherwise the text before its last '(' is kept and the lowest free counter is appended, for
 * example "Oak (2)".
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class UniqueMaterialNameGenerator<T> : IUniqueMaterialNameGenerator<T> where T : IMaterial
    {
        public UniqueMaterialNameGenerator()
        {
        }

        public string GenerateUniqueName(string name, IEnumerable<T> items)
        {
            // The items are materialised once, because NameExists scans them again on every pass
            // of the loop.
            var itemsList = items as IList<T> ?? items.ToList();

            if(!NameExists(name, itemsList))
                return name;

            var iterationCount = 0;

            var uniqueName = name;

            // Any text from the last '(' onward is cut, so if "Oak (Light)" is taken the result
            // becomes "Oak (1)".
            if (name.Contains('('))
                uniqueName = name.Substring(0, name.LastIndexOf('(')).TrimEnd();

            while (true)
            {
                iterationCount++;

                var nextName = uniqueName + string.Format(@" ({0})", iterationCount);

                if (!NameExists(nextName, itemsList))
                    return nextName;
            }
        }

        private static bool NameExists(string name, IEnumerable<T> items)
        {
            return items.Any(x => x.Name == name);
        }
    }
}
