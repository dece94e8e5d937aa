/*
 * Holds edging materials in a dictionary keyed by UID and answers lookups by UID or by name. Name
 * lookups scan every value and compare upper-cased, trimmed names, then resolve the matching UID
 * back through the dictionary. The factory builds duplicates with a unique name and creates
 * placeholder materials for names that are not found. All add, update and remove calls change the
 * one shared dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Domain.Materials
{
    public class EdgingMaterials : IMaterials<IEdgingMaterial>
    {
        private readonly IMaterialFactory<IEdgingMaterial> _edgingMaterialFactory;
        /// <summary>
        /// Keyed by UID, so adding a UID that is already present throws.
        /// </summary>
        readonly IDictionary<string, IEdgingMaterial> _edgingMaterials;
        
        public EdgingMaterials(IMaterialFactory<IEdgingMaterial> edgingMaterialFactory) : this(edgingMaterialFactory, new List<IEdgingMaterial>())
        {
            
            
        }
        /// <summary>
        /// Each material is loaded through Add, so two inputs with the same UID make construction
        /// throw.
        /// </summary>
        public EdgingMaterials(IMaterialFactory<IEdgingMaterial> edgingMaterialFactory, IEnumerable<IEdgingMaterial> edgingMaterials)
        {
            _edgingMaterialFactory = edgingMaterialFactory;
            _edgingMaterials = new Dictionary<string, IEdgingMaterial>();
            foreach (IEdgingMaterial edgingMaterial in edgingMaterials)
            {
                Add(edgingMaterial);
            }
        }

      
        public IEdgingMaterial TryGetMaterialByUID(string uid)
        {
            return !CanGetMaterialByUID(uid) ? null : GetMaterialByUID(uid);
        }

        /// <summary>
        /// Returns the No_Edging_Label resource text when the UID cannot be resolved.
        /// </summary>
        public string GetMaterialNameByUID(string uid)
        {
            return
                !CanGetMaterialByUID(uid) ? Resources.NoEdging :
                    GetMaterialByUID(uid).Name;
        }

        /// <summary>
        /// The indexer inserts or replaces, so an unknown UID is added rather than rejected.
        /// </summary>
        public void Update(IEdgingMaterial material)
        {
            _edgingMaterials[material.UID] = material;
        }

        public void Add(string uid, IEdgingMaterial newItem)
        {
            _edgingMaterials.Add(uid, newItem);
        }

        /// <summary>
        /// The factory is given all current materials so it can choose a name not yet used; the
        /// copy is stored under its own UID.
        /// </summary>
        public IEdgingMaterial Duplicate(IEdgingMaterial selectedMaterial)
        {
            IEdgingMaterial materialCopy =  _edgingMaterialFactory.CreateNewBasedOffExistingWithUniqueName(selectedMaterial, _edgingMaterials.Values);
            _edgingMaterials.Add(materialCopy.UID, materialCopy);
            return materialCopy;
        }

        /// <summary>
        /// Returns null for a null or unknown UID instead of throwing.
        /// </summary>
        public IEdgingMaterial GetMaterialByUID(string uid)
        {
            if (uid == null)
                return null;

            IEdgingMaterial material;
            _edgingMaterials.TryGetValue(uid, out material);
            return material;
        }

        /// <summary>
        /// Only leading and trailing spaces are ignored, so " oak" matches "OAK" but "o ak" does
        /// not; if several names match, the first in enumeration order wins.
        /// </summary>
        public string GetUIDByMaterialName(string materialName)
        {
            IEnumerable<IEdgingMaterial> edgingMaterialsByName =
                _edgingMaterials.Values.Where(n => n.Name.ToUpper().Trim() == materialName.ToUpper().Trim());
            return edgingMaterialsByName.Select(n => n.UID).FirstOrDefault();
        }

        public IEdgingMaterial GetMaterialByName(string materialName)
        {
            // Empty names and the no-edging label resolve to null without a search.
            if (string.IsNullOrEmpty(materialName) || materialName == Resources.NoEdging)
                return null;

            string uid = GetUIDByMaterialName(materialName);

            return uid == null ? null : _edgingMaterials[uid];
        }   

        public IEdgingMaterial GetMaterialByName(string materialName, IList<string> missingMaterials)
        {
            IEdgingMaterial material;
            
            var uid = GetUIDByMaterialName(materialName);

            if (uid != null)
            {
                material = _edgingMaterials[uid];
            }
            else
            {
                string newUID = missingMaterials.IndexOf(materialName.ToLower()).ToString();
                if (!missingMaterials.Contains(materialName.ToLower()))
                {
                    newUID = missingMaterials.Count.ToString();
                    missingMaterials.Add(materialName.ToLower());
                }
                material = _edgingMaterialFactory.Create();
                material.UID = newUID;
            }
           return material;
        }

        public string GetUIDByTypeName(string typeName)
        {
            return GetUIDByMaterialName(typeName);
        }

        /// <summary>
        /// An unknown name is recorded once in lower case with a numbered UID, and a new material
        /// carrying that UID is returned without being added.
        /// </summary>
        public IEdgingMaterial GetTypeByName(string typeName, ref Dictionary<string, string> missingTypes)
        {
            if (typeName.Trim() == string.Empty)
                throw new ApplicationException("Type name cannot be blank.");

            var uid = GetUIDByTypeName(typeName);
            if (uid != null)
                return _edgingMaterials[uid];

            string missingUID;
            if (!missingTypes.TryGetValue(typeName.ToLower(), out missingUID))
            {
                missingUID = missingTypes.Count.ToString();
                missingTypes.Add(typeName.ToLower(), missingUID);
            }
            var material = _edgingMaterialFactory.Create();
            material.UID = missingUID;
            return material;
        }

        public bool CanGetMaterialByUID(string uid)
        {
            if (uid == null)
                return false;
            
            IEdgingMaterial edgingMaterial;
            // An empty UID is never resolvable, even when it is stored.
            return _edgingMaterials.TryGetValue(uid, out edgingMaterial) && uid != string.Empty;
        }

        public IEnumerable<IEdgingMaterial> Values => _edgingMaterials.Values;

        public int Count => _edgingMaterials.Count;

        public void Clear()
        {
            _edgingMaterials.Clear();
        }

        public void Remove(string uid)
        {
            _edgingMaterials.Remove(uid);
        }

        public void Add(IEdgingMaterial material)
        {
            _edgingMaterials.Add(material.UID, material);
        }

        public IEnumerator<IEdgingMaterial> GetEnumerator()
        {
            return _edgingMaterials.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
