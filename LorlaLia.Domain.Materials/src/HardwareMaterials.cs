/*
 * Holds hardware materials in a dictionary keyed by UID and offers lookups by UID and by name,
 * plus add, update, remove, clear and duplicate. Name lookups scan every value in turn: one
 * overload compares names exactly, GetUIDByMaterialName ignores case and surrounding spaces, and
 * GetUIDByTypeName ignores case only. A failed lookup gives different results by method: a fixed
 * placeholder name, null, a new factory-made material recorded in a missing-names list, or a bare
 * HardwareMaterial carrying a placeholder UID. Duplicate needs both injected services: the factory
 * copies the material and the name generator makes its name unique.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class HardwareMaterials : IMaterials<IHardwareMaterial>, IModifyableMaterials<IHardwareMaterial>, IQueryableMaterials<IHardwareMaterial>
    {
        private readonly IMaterialFactory<IHardwareMaterial> _materialFactory;
        private readonly IUniqueMaterialNameGenerator<IHardwareMaterial> _uniqueMaterialNameGenerator;
        /// <summary>
        /// Key is the material UID. Add and Duplicate throw on a UID already present, while Update
        /// overwrites or inserts.
        /// </summary>
        private readonly Dictionary<string, IHardwareMaterial> _dictionary;

        public HardwareMaterials(IMaterialFactory<IHardwareMaterial> hardwareMaterialFactory,
            IUniqueMaterialNameGenerator<IHardwareMaterial> uniqueMaterialNameGenerator)
        {
            _materialFactory = hardwareMaterialFactory;
            _uniqueMaterialNameGenerator = uniqueMaterialNameGenerator;
            _dictionary = new Dictionary<string, IHardwareMaterial>();
        }

        public string GetMaterialNameByUID(string uid)
        {
            // A null or absent UID yields the fixed placeholder text. GetMaterialByName treats
            // that same text as no match, so feeding it back returns null.
            return !CanGetMaterialByUID(uid)
                ? "Unknown Hardware Material"
                : _dictionary[uid].Name;
        }

        public bool CanGetMaterialByUID(string uid)
        {
            IHardwareMaterial material;
            // The null check comes first because a null key makes TryGetValue throw.
            return uid != null && _dictionary.TryGetValue(uid, out material);
        }

        public IHardwareMaterial GetMaterialByName(string name)
        {
            // Exact, case-sensitive match; if names repeat, the first value in dictionary
            // enumeration order is returned.
            if (string.IsNullOrEmpty(name) || name == "Unknown Hardware Material")
                return null;
            foreach (var hardwareMaterial in _dictionary.Values)
            {
                if (hardwareMaterial.Name == name)
                    return hardwareMaterial;
            }
            return null;
        }

        public IHardwareMaterial GetMaterialByName(string materialName, IList<string> missingMaterials)
        {
            var uid = GetUIDByMaterialName(materialName);
            if (uid != null)
                return _dictionary[uid];

            // Missing names are stored lowercased and only once, so "Hinge" followed by "HINGE"
            // records "hinge" a single time. The caller still gets a fresh material from the
            // factory.
            if (!missingMaterials.Contains(materialName.ToLower()))
                missingMaterials.Add(materialName.ToLower());
            return _materialFactory.Create();
        }

        public string GetUIDByMaterialName(string materialName)
        {
            // Both sides are uppercased and trimmed, so " hinge " matches "Hinge". Null is
            // returned when nothing matches.
            return _dictionary.Values.Where(c => c.Name.ToUpper().Trim() == materialName.ToUpper().Trim()).Select(c => c.UID).FirstOrDefault();
        }

        public IHardwareMaterial TryGetMaterialByUID(string uid)
        {
            // A null or unknown UID returns null here without reaching the validation in
            // GetMaterialByUID.
            return !CanGetMaterialByUID(uid) ? null : GetMaterialByUID(uid);
        }

        public IHardwareMaterial GetMaterialByUID(string uid)
        {
            // A null or whitespace-only UID throws InvalidUIDException. A well-formed but unknown
            // UID returns null.
            ValidateUID(uid);
            return !CanGetMaterialByUID(uid) ? null : _dictionary[uid];
        }

        public void Add(string uid, IHardwareMaterial value)
        {
            _dictionary.Add(uid, value);
        }

        public string GetUIDByTypeName(string hardwareTypeName)
        {
            // Unlike GetUIDByMaterialName, nothing is trimmed, so "Hinge " does not match "Hinge".
            return _dictionary.Values.Where(c => c.Name.ToUpper() == hardwareTypeName.ToUpper()).Select(c => c.UID).FirstOrDefault();
        }

        public IHardwareMaterial GetTypeByName(string typeName, ref Dictionary<string, string> missingTypes)
        {
            // An empty or whitespace-only type name throws ApplicationException.
            if (typeName.Trim() == string.Empty)
                throw new ApplicationException("Type name cannot be blank.");

            IHardwareMaterial retVal;
            var uid = GetUIDByTypeName(typeName);
            if (uid != null)
                retVal = _dictionary[uid];
            else
            {
                string missingUID;
                if (!missingTypes.TryGetValue(typeName.ToLower(), out missingUID))
                {
                    // An unknown type name gets a placeholder UID equal to the number of names
                    // recorded so far, so the first is "0" and the second "1". Repeating a name in
                    // any case reuses its UID.
                    missingUID = missingTypes.Count.ToString();
                    missingTypes.Add(typeName.ToLower(), missingUID);
                }
                // The placeholder material has only its UID set and is not added to this
                // collection.
                retVal = new HardwareMaterial {UID = missingUID};
            }

            return retVal;
        }

        public IHardwareMaterial Duplicate(IHardwareMaterial selectedMaterial)
        {
            var newMaterial = _materialFactory.CreateNewBasedOffExisting(selectedMaterial);
            // The copy's name is made unique against the current materials before the copy is
            // stored under the factory-assigned UID.
            newMaterial.Name = _uniqueMaterialNameGenerator.GenerateUniqueName(newMaterial.Name, _dictionary.Values);
            _dictionary.Add(newMaterial.UID, newMaterial);
            return newMaterial;
        }

        public IEnumerable<IHardwareMaterial> Values
        {
            get { return _dictionary.Values; }
        }

        public int Count
        {
            get { return _dictionary.Count; }
        }
        public void Clear()
        {
            _dictionary.Clear();
        }

        public void Remove(string uid)
        {
            _dictionary.Remove(uid);
        }

        public void Add(IHardwareMaterial material)
        {
            _dictionary.Add(material.UID, material);
        }

        public void Update(IHardwareMaterial material)
        {
            // Indexer assignment inserts the material when its UID is not yet present.
            _dictionary[material.UID] = material;
        }

        private void ValidateUID(string uid)
        {
            if (uid == null)
                throw new InvalidUIDException();
            if (uid.Trim() == string.Empty)
                throw new InvalidUIDException();
        }

        public IEnumerator<IHardwareMaterial> GetEnumerator()
        {
            // Enumerates the dictionary values directly, so adding or removing materials during
            // enumeration throws InvalidOperationException.
            return _dictionary.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
