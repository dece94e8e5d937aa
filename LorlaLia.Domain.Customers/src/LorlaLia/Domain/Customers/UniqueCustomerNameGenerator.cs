/*
 * Returns a customer name that no item in the list already uses, keeping the given name when it is
 * free and otherwise appending a rising number through a format pattern taken from the embedded
 * string store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmbeddedAssemblies;
using LorlaLia.Domain.Customers.Interfaces;

namespace LorlaLia.Domain.Customers
{
    public class UniqueCustomerNameGenerator<T> : IUniqueCustomerNameGenerator<T> where T : ICustomer
    {
        public string GenerateUniqueName(string name, IEnumerable<T> items)
        {
            var enumerable = items as IList<T> ?? items.ToList();
            // IsNameUnique is true when some item already has the name, so a name nobody uses
            // comes back unchanged.
            if (!IsNameUnique(name, enumerable)) return name;

            var number = 0;
            var originalPrefix = name;
            if (name.Contains('('))
            {
                // Text from the last '(' onward is dropped, so "Acme (2)" restarts numbering from
                // "Acme ".
                originalPrefix = name.Substring(0, name.LastIndexOf('('));
            }

            while (true)
            {
                // Numbering starts at 1 and rises until a formatted candidate matches no item.
                number++;
                var uniqueName = String.Format(originalPrefix + StringResolver.ResolveString(719), number);
                if (!IsNameUnique(uniqueName, enumerable)) return uniqueName;
            }
        }

        private static bool IsNameUnique(string name, IEnumerable<T> fulllist)
        {
            return fulllist.Any(x => x.Name == name);
        }
    }
}
