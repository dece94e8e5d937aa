/*
 * Merges materials from a source into an existing catalogue by name. Import reads the source once
 * into a list and throws DuplicateMaterialNameException if any name repeats, before the catalogue
 * is touched. Each item then either takes the UID of the same-named entry and replaces it, or is
 * added under its own UID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.Materials
{
    public class MaterialsImporter<TMaterial>
        where TMaterial : class, IMaterial
    {
        public MaterialImportedResults Import(IMaterialsSource<TMaterial> materialSource, IMaterials<TMaterial> materials)
        {
            var added = 0;
            var updated = 0;
            // Drops by one per update: 10 existing items and 4 incoming, 3 of them matching, give
            // added 1, updated 3, unaffected 7.
            var unaffected = materials.Count;

            var materialsSource = materialSource.GetMaterials().ToList();
            VerifyNoDuplicateMaterialNamesInDatabase(materialsSource);

            foreach (TMaterial material in materialsSource)
            {
                var uid = materials.GetUIDByMaterialName(material.Name);

                if (uid != null)
                {
                    // This is the same object as material, so the source item itself takes the
                    // existing UID.
                    var updatedMaterial = material;
                    updatedMaterial.UID = uid;
                    materials.Update(updatedMaterial);
                    updated++;
                    unaffected--;
                }
                else
                {
                    materials.Add(material.UID, material);
                    added++;
                }
            }

            return new MaterialImportedResults(added, updated, unaffected);
        }

        private void VerifyNoDuplicateMaterialNamesInDatabase(IEnumerable<TMaterial> materials)
        {
            // Default string equality is used, so names that differ only in case are not counted
            // as duplicates here.
            var duplicateItems = materials.GroupBy(x => x.Name).Where(group => group.Count() > 1)
                .Select(group => group.Key).ToList();

            if (duplicateItems.Any())
            {
                throw new DuplicateMaterialNameException(
                    Resources.DuplicateMaterialImportMessage + Environment.NewLine
                    + string.Join(Environment.NewLine, duplicateItems));
            }
        }
    }
}
