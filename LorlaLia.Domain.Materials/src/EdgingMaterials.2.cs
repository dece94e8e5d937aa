using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Materials
{
    /// <summary>
    /// EdgingMaterials
    /// </summary>
    public class EdgingMaterials : IMaterials<IEdgingMaterial>
    {


        private readonly IMaterialFactory<IEdgingMaterial> edgingMaterialFactory;
        /// <summary>
        /// Keyed by material UID; every add and lookup goes through this key, so a material's UID
        /// must not change while it is stored.
        /// </summary>
        private readonly IDictionary<string, IEdgingMaterial> materials;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="edgingMaterialFactory"></param>
        public EdgingMaterials(IMaterialFactory<IEdgingMaterial> edgingMaterialFactory)
            : this(edgingMaterialFactory, new List<IEdgingMaterial>()) {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="edgingMaterialFactory"></param>
        /// <param name="edgingMaterials"></param>
        public EdgingMaterials(IMaterialFactory<IEdgingMaterial> edgingMaterialFactory, IEnumerable<IEdgingMaterial> edgingMaterials)
        {
            this.edgingMaterialFactory = edgingMaterialFactory;
            materials = new Dictionary<string, IEdgingMaterial>();
            foreach (IEdgingMaterial edgingMaterial in edgingMaterials)
            {
                // Duplicate UIDs in the starting list throw here, and materials added before the
                // duplicate stay in the collection.
                Add(edgingMaterial);
            }
        }

        /// <summary>
        /// Try to get the material using the unique UID
        /// If not possible, returns null
        /// </summary>
        /// <param name="uid">uid of the material</param>
        /// <returns></returns>
        public IEdgingMaterial TryGetMaterialByUID(string uid)
        {
            // if we cannot, we return null
            if (!CanGetMaterialByUID(uid)) return null;

            // otherwise we get our material
            return GetMaterialByUID(uid);
        }


        /// <summary>
        /// Gets the name of the material.
        /// </summary>
        /// <param name="uid">The uid.</param>
        /// <returns></returns>
        public string GetMaterialNameByUID( string uid )
        {
            // An unknown, null or empty UID returns the localized "none" text instead of null, so
            // callers can show the result directly.
            if (!CanGetMaterialByUID(uid)) return Local.Default.none;
            return GetMaterialByUID(uid).Name;
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="material">material to update</param>
        public void Update(IEdgingMaterial material)
        {
            // Replaces or inserts by the material's UID, unlike Add, which throws when the UID
            // already exists.
            materials[material.UID] = material;
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="uid">material uid</param>
        /// <param name="newItem">material to add</param>
        public void Add(string uid, IEdgingMaterial newItem)
        {
            materials.Add(uid, newItem);
        }

        /// <summary>
        /// Duplicate the existing selected material
        /// </summary>
        /// <param name="selectedMaterial">material to duplicate</param>
        /// <returns></returns>
        public IEdgingMaterial Duplicate(IEdgingMaterial selectedMaterial)
        {
            // first we generate a new material from the existing material (note, it generates a unique name)
            IEdgingMaterial material = edgingMaterialFactory.CreateNewBasedOffExistingWithUniqueName(selectedMaterial, materials.Values);
            // we add it to the materials
            materials.Add( material.UID, material );

            // and return it!
            return material;
        }

        /// <summary>
        /// Get material by uid
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public IEdgingMaterial GetMaterialByUID(string uid)
        {
            if (uid == null)
                return null;

            IEdgingMaterial material;
            this.materials.TryGetValue(uid, out material);
            return material;
        }

        /// <summary>
        /// Get the material by uid
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="materialNameFallBack"></param>
        /// <param name="missingEdgingMaterials"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public IEdgingMaterial GetMaterialByUID( string uid, string materialNameFallBack, Dictionary<string, string> missingEdgingMaterials, bool panel )
        {
            // Throws when the UID is absent or null; the fallback name, missing-materials map and
            // panel flag play no part in the lookup.
            IEdgingMaterial material = this.materials[uid];

            return material;
        }

        /// <summary>
        /// Get the material uid by material name
        /// </summary>
        /// <param name="materialName"></param>
        /// <returns></returns>
        public string GetUIDByMaterialName(string materialName)
        {
            // Case- and whitespace-insensitive match, e.g. " Oak " finds "OAK". When several names
            // match, which one is returned depends on dictionary order.
            string uid = this.materials.Values.Where(c => c.Name.ToUpper().Trim() == materialName.ToUpper().Trim()).Select(c => c.UID).FirstOrDefault();
            return uid ?? string.Empty;
        }

        /// <summary>
        /// Get the material by material name
        /// </summary>
        /// <param name="materialName"></param>
        /// <returns></returns>
        public IEdgingMaterial GetMaterialByName(string materialName)
        {
            // The localized "none" text is treated as "no material" rather than as a name to look
            // up.
            if (string.IsNullOrEmpty(materialName) || materialName == Local.Default.none) return null;

            var hardwoodMaterialUid = GetUIDByMaterialName(materialName);
            if (string.IsNullOrEmpty(hardwoodMaterialUid) ) return null;

            return materials[hardwoodMaterialUid];
        }

        /// <summary>
        /// Get material by name
        /// </summary>
        /// <param name="materialName"></param>
        /// <param name="missingMaterials"></param>
        /// <returns></returns>
        public IEdgingMaterial GetMaterialByName(string materialName, IList<string> missingMaterials)
        {
            IEdgingMaterial material;
            string uid = GetUIDByMaterialName(materialName);
            // An empty string from GetUIDByMaterialName means no match; a material whose UID is
            // itself empty cannot be told apart from that.
            if (uid != string.Empty)
            {
                material = materials[uid];
            }
            else
            {
                // A missing name gets its place in the list as placeholder UID, e.g. "0" for the
                // first distinct missing name and "1" for the next. Repeat misses of a name
                // already listed get the UID given the first time.
                string missingString=missingMaterials.IndexOf(materialName.ToLower()).ToString();
                // Missing names are recorded lowercased, so the list holds one entry per name
                // regardless of case.
                if (!missingMaterials.Contains(materialName.ToLower()))
                {
                    missingString = missingMaterials.Count.ToString();
                    missingMaterials.Add(materialName.ToLower());
                }
                
                // The placeholder material is returned but not added to the collection, and its
                // generated UID is overwritten.
                material = edgingMaterialFactory.Create();
                material.UID = missingString;
            }

            return material;
        }

        /// <summary>
        /// Determines if the edging material can be retrieved via its UID
        /// if not returns false, othewise returns true
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public bool CanGetMaterialByUID(string uid)
        {
            if (uid == null) return false;
            IEdgingMaterial material;
            // An empty UID always counts as not retrievable, even when a material is stored under
            // it.
            return materials.TryGetValue(uid, out material) && uid != string.Empty;
        }

        #region IQueryableMaterials<IEdgingMaterial> Members

        /// <summary>
        /// Enumerable list of all materials
        /// </summary>
        public IEnumerable<IEdgingMaterial> Values { get { return materials.Values; } }

        /// <summary>
        /// Enumerable list of all uids
        /// </summary>
        public IEnumerable<string> Keys { get { return materials.Keys; } }

        /// <summary>
        /// Count of materials
        /// </summary>
        public int Count { get { return materials.Count; } }

        #endregion

        #region IModifyableMaterials

        /// <summary>
        /// Clear all
        /// </summary>
        public void Clear()
        {
            materials.Clear();
        }

        /// <summary>
        /// Remove by UID
        /// </summary>
        /// <param name="uid"></param>
        public void Remove(string uid)
        {
            materials.Remove(uid);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="material"></param>
        public void Add(IEdgingMaterial material)
        {
            materials.Add( material.UID, material );
        }

        #endregion

        #region IEnumerable<IEdgingMaterial> Members

        /// <summary>
        /// Enumerates all materials
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IEdgingMaterial> GetEnumerator()
        {
            return materials.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
