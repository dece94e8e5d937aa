/*
 * Returns the given name unchanged when no item already has exactly that name; the comparison is
 * case-sensitive. Otherwise it cuts the name at its last "(" and appends " (n)", counting up from
 * 1 until a free name is found. For example, with "Steel" taken, it returns "Steel (1)".
 */
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.InputItems.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.Domain.Library
{
    public class UniqueLibraryItemNameGenerator<T> : IUniqueLibraryItemNameGenerator<T> where T : IDisplayItem
    {
        public string GenerateUniqueName(string name, IEnumerable<T> items)
        {
            // The items are read into a list once, because NameExists may search them many times.
            var list = items as IList<T> ?? items.ToList();
            if (!NameExists(name, list)) return name;
            var counter = 0;
            
            var nextName = name;
            nextName = SanitizeName(name, nextName);

            // The loop always ends, because the list is finite and some counter value will
            // eventually produce a name it does not contain.
            while (true)
            {
                counter++;
                var incrementedName = nextName + " (" + counter + ")";
                if (!NameExists(incrementedName, list)) return incrementedName;
            }
           
        }

        private static string SanitizeName(string name, string nextName)
        {
            if (name.Contains(@"("))
            {
                nextName = name.Substring(0, name.LastIndexOf(@"(")).TrimEnd();
            }
            return nextName;
        }

        private static bool NameExists(string name, IEnumerable<T> items)
        {
            return items.Any(p => p.Name == name);
        }
    }
}
