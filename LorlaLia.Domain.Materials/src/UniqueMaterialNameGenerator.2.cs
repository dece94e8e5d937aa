/*
 * Produces a name that no existing material uses by appending " (n)" to the name with its last
 * parenthesised part removed, trying n = 1, 2, … until the result is free. A name that is already
 * free comes back unchanged, and names are compared exactly, including case.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class UniqueMaterialNameGenerator<T>  :IUniqueMaterialNameGenerator<T>
        where T : IMaterial
    {
        public string GenerateUniqueName(string name,IEnumerable<T> items)
        {
            // The sequence is made into a list once, because it is scanned again for every
            // candidate name.
            var itemsAsList = items as IList<T> ?? items.ToList();
            if (!IsNameAlreadyUsed(name, itemsAsList)) return name;

            var cnt = 0;
            var baseNewMaterialName = name;
            // For 'Oak(3)' the text before the last '(' gives 'Oak', so the candidates become 'Oak
            // (1)', 'Oak (2)' and so on.
            baseNewMaterialName = RemoveNumbering(name, baseNewMaterialName);

            while (true)
            {
                cnt++;
                var newName = string.Format("{0} ({1})", baseNewMaterialName, cnt);
                // With 'Oak' and 'Oak (1)' taken, cnt 1 is skipped and 'Oak (2)' is returned.
                if (IsNameAlreadyUsed(newName, itemsAsList))continue;
                return newName;
             }
        }

        private static string RemoveNumbering(string materialName, string baseNewMaterialName)
        {
            if (materialName.Contains('('))
                baseNewMaterialName = materialName.Substring(0, materialName.LastIndexOf('(')).TrimEnd(' ');
            return baseNewMaterialName;
        }

        private static bool IsNameAlreadyUsed(string name, IEnumerable<T> existingMaterials)
        {
            return existingMaterials.Any(m => m.Name == name);
        }
    }
}
