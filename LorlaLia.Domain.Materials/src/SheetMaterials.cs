/*
 * Holds sheet materials in a dictionary keyed by UID and answers lookups by UID or by name. UID
 * lookups treat null as not found. Name lookups ignore case and return the first match. The
 * overload that takes a missing-names list never returns null and hands back an unregistered blank
 * material instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class SheetMaterials : IMaterials<ISheetMaterial>
    {

        private readonly Dictionary<string, ISheetMaterial> _sheetMaterials;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IMaterialValueCalculator _materialValueCalculator;
        private readonly ISettingsLocalization _settings;

        public SheetMaterials(IConvertMeasurementToText convertMeasurementToText, ISettingsLocalization settings, IMaterialValueCalculator materialValueCalculator)
        {
            _materialValueCalculator = materialValueCalculator;
            _convertMeasurementToText = convertMeasurementToText;
            _settings = settings;
            _sheetMaterials = new Dictionary<string, ISheetMaterial>();
        }

        public IEnumerable<ISheetMaterial> Values { get { return _sheetMaterials.Values; } }

        public int Count { get { return _sheetMaterials.Count; } }

        public void Clear()
        {
            _sheetMaterials.Clear();
        }

        /// <summary>
        /// A UID that is not present leaves the collection unchanged.
        /// </summary>
        public void Remove(string uid)
        {
            _sheetMaterials.Remove(uid);
        }

        public void Add(ISheetMaterial material)
        {
            // Throws when the UID is already present; Update inserts or replaces instead.
            _sheetMaterials.Add(material.UID, material);
        }

        public void Update(ISheetMaterial material)
        {
            _sheetMaterials[material.UID] = material;
        }

        public void Add(string uid, ISheetMaterial value)
        {
            _sheetMaterials.Add(uid, value);
        }

        public string GetMaterialNameByUID(string uid)
        {
            // Null and unknown UIDs give an empty string rather than an exception.
            if (!CanGetMaterialByUID(uid))
            {
                return "";
            }
            
            return _sheetMaterials[uid].Name;
        }
        public bool CanGetMaterialByUID(string uid)
        {
            ISheetMaterial outputMaterial;
            return uid != null && _sheetMaterials.TryGetValue(uid, out outputMaterial);
        }

        /// <summary>
        /// Throws InvalidUIDException for null, empty or whitespace-only UIDs; any other value
        /// passes.
        /// </summary>
        private void OnInvalidUID(string uid)
        {
            if (uid == null)
            {
                throw new InvalidUIDException();
            }
            if (uid.Trim() == String.Empty)
            {
                throw new InvalidUIDException();
            }
        }
        /// <summary>
        /// Null and unknown UIDs give null without throwing, because CanGetMaterialByUID is checked
        /// before GetMaterialByUID.
        /// </summary>
        public ISheetMaterial TryGetMaterialByUID(string uid)
        {
            return !CanGetMaterialByUID(uid) ? null : GetMaterialByUID(uid);
        }

        /// <summary>
        /// Throws through OnInvalidUID for null or blank input, but returns null for a well-formed
        /// UID that is not stored.
        /// </summary>
        public ISheetMaterial GetMaterialByUID(string uid)
        {
            OnInvalidUID(uid);

            return _sheetMaterials.ContainsKey(uid) ? _sheetMaterials[uid] : null;
        } 

        public string GetUIDByMaterialName(string materialName)
        {
            // Both sides are upper-cased, so oak matches OAK. With several matches, the first in
            // dictionary enumeration order wins. materialName must not be null.
            var material = _sheetMaterials.Values.Where(c => c.Name.ToUpper() == materialName.ToUpper());
            return material.Select(c => c.UID).FirstOrDefault();
        }
        public ISheetMaterial GetMaterialByName(string materialName)
        {
            // Null or empty names give null; a whitespace-only name still goes on to the search.
            if (string.IsNullOrEmpty(materialName) || materialName == "")
            {
                return null;
            }
            string uid = GetUIDByMaterialName(materialName);

            return uid != null ? _sheetMaterials[uid] : null;
        }
        /// <summary>
        /// Unlike the one-argument overload, this never returns null. A blank name gives a new
        /// blank material. An unknown name is recorded once in lower case and also gets a blank
        /// material, which is not added to the collection. Asking for Oak Ply and then OAK PLY
        /// leaves a single oak ply in missingMaterials.
        /// </summary>
        public ISheetMaterial GetMaterialByName(string materialName, IList<string> missingMaterials)
        {
            ISheetMaterial sheetMaterial;

            if (materialName.Trim() == String.Empty)
            {
                sheetMaterial = new SheetMaterial(_convertMeasurementToText, _settings, _materialValueCalculator);
            }
            else
            {
                var uid = GetUIDByMaterialName(materialName);
                if (uid != null)
                {
                    sheetMaterial = _sheetMaterials[uid];
                }
                else
                {
                    if (!missingMaterials.Contains(materialName.ToLower()))
                    {
                        missingMaterials.Add(materialName.ToLower());
                    }
                    sheetMaterial = new SheetMaterial(_convertMeasurementToText, _settings, _materialValueCalculator);
                }
                
            }
            return sheetMaterial;
        }
        public ISheetMaterial Duplicate(ISheetMaterial selectedMaterial)
        {
            throw new NotImplementedException();
        }

        public string GetUIDByTypeName(string typeName)
        { throw new NotImplementedException(); }

        public ISheetMaterial GetTypeByName(string typeName, ref Dictionary<string, string> missingTypes)
        {
            throw new NotImplementedException();
        }

        public IEnumerator<ISheetMaterial> GetEnumerator()
        {
            return _sheetMaterials.Values.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
