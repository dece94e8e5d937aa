/*
 * Holds sheet materials in a dictionary keyed by UID and answers lookups by UID, name and import
 * code. Name and import-code searches scan all values without regard to case and take the first
 * match's UID, returning an empty string when nothing matches; the name-based getters build on
 * that result. Some name lookups record unknown names in lowercase in a list the caller supplies,
 * so one list can collect the missing names of many calls without duplicates. The three injected
 * services are not used by the collection itself; they are only passed on to the new SheetMaterial
 * instances created for blank or unknown names.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class SheetMaterials : IMaterials<ISheetMaterial>
    {
        private readonly IConvertMeasurementToText _textconvert;
        private readonly IMaterialValueCalculator _priceCalculator;
        private readonly ISettingsLocalization _settingsLocalization;

        /// <summary>
        /// Keyed by UID; the Add overloads throw ArgumentException on an existing key, while Update
        /// and the indexer setter overwrite it.
        /// </summary>
        private readonly Dictionary<string, ISheetMaterial> _dictMaterials;


        public SheetMaterials(IConvertMeasurementToText convertMeasurementToText,
            ISettingsLocalization settings,
            IMaterialValueCalculator materialValueCalculator)
        {
            _priceCalculator = materialValueCalculator;
            _textconvert = convertMeasurementToText;
            _settingsLocalization = settings;
            _dictMaterials = new Dictionary<string, ISheetMaterial>();
        }



        #region IMaterials<ISheetMaterial> Members

        public IEnumerable<ISheetMaterial> Values
        {
            get { return _dictMaterials.Values; }
        }

        public IEnumerable<string> Keys
        {
            get { return _dictMaterials.Keys; }
        }

        public int Count
        {
            get { return _dictMaterials.Count; }
        }

        public void Clear()
        {
            _dictMaterials.Clear();
        }

        public void Remove(string uid)
        {
            _dictMaterials.Remove(uid);
        }

        public void Add(ISheetMaterial material)
        {
            // The key is taken from material.UID, so adding a material whose UID is already
            // present makes Dictionary.Add throw ArgumentException; use Update to replace it.
            _dictMaterials.Add(material.UID, material);
        }

        public ISheetMaterial this[string matUID]
        {
            // Throws KeyNotFoundException for an absent UID; CanGetMaterialByUID or
            // TryGetMaterialByUID can test for it first.
            get { return _dictMaterials[matUID]; }
            set { _dictMaterials[matUID] = value; }
        }

        public void Update(ISheetMaterial material)
        {
            // Inserts or replaces under material.UID, so unlike Add it does not fail on an
            // existing key.
            _dictMaterials[material.UID] = material;
        }

        public void Add(string uid, ISheetMaterial value)
        {
            // Stores under the given uid rather than under value.UID.
            _dictMaterials.Add(uid, value);
        }

        public ISheetMaterial Duplicate(ISheetMaterial selectedMaterial)
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Haalt de materiaalnaam op op basis van het uid. Is dit niet mogelijk 'r1'
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public string GetMaterialNameByUID(string uid)
        {
            // An unknown UID yields the translated text of the 'r1' resource instead of an
            // exception; GetMaterialByName treats that same text as meaning no material.
            if (!CanGetMaterialByUID(uid)) return ("r1".Translate());

            return _dictMaterials[uid].Name;

        }

        /// <summary>
        /// Bepaald of er een materiaal met het meegegeven uid is, zo niet dan wordt false geretourneerd
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public bool CanGetMaterialByUID(string uid)
        {
            ISheetMaterial material;
            // TryGetValue only answers whether the key exists; the material it finds is discarded.
            return _dictMaterials.TryGetValue(uid, out material);
        }

        #region void ValidateUID(string uid) +

        private void ValidateUID(string uid)
        {
            if (uid == null)
                throw new InvalidUIDException();

            // Whitespace-only UIDs count as empty, so "  " is rejected as well as "".
            if (uid.Trim() == String.Empty) throw new InvalidUIDException();
        }

        #endregion

        #region ISheetMaterial TryGetMaterialByUID(string uid)
        /// <summary>
        /// Deze functie retourneert het materiaal bij het opgegeven uid. <br/>
        /// Echter, als deze niet bestaat wordt er geen enkele exceptie gethrowd
        /// maar null geretourneerd.
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public ISheetMaterial TryGetMaterialByUID(string uid)
        {
            // Presence is checked first so that a missing UID gives null instead of reaching the
            // dictionary indexer inside GetMaterialByUID.
            if (!CanGetMaterialByUID(uid)) return null;
            return GetMaterialByUID(uid);
           
        }
        #endregion
        #region ISheetMaterial GetMaterialByUID(string uid)
        /// <summary>
        /// Haalt een materiaal op basis van een uid op uit _dictMaterials.
        /// Het uid wordt eerst gevalideerd.
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public ISheetMaterial GetMaterialByUID(string uid)
        {
           // Null or blank UIDs fail with InvalidUIDException before the dictionary is touched; a
           // well-formed but absent UID still throws KeyNotFoundException from the indexer.
           ValidateUID(uid);

            return _dictMaterials[uid];
        }
        #endregion
        #region ISheetMaterial GetMaterialByUID
        /// <summary>
        /// Zoekt het materiaal op uid, en anders aan de hand van de materiaalnaam. Wordt het niet gevonden,
        /// dan wordt de naam (in kleine letters) aan missingMaterials toegevoegd en wordt null geretourneerd.
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="materialNameFallBack"></param>
        /// <param name="missingMaterials"></param>
        /// <returns></returns>
        public ISheetMaterial GetMaterialByUID(string uid, string materialNameFallBack, List<string> missingMaterials)
        {
            ISheetMaterial material = null;

            //
            //Neem het uid, of haal het op aan de hand van de materiaalnaam
            //
            var uidMaterialName = uid != null && CanGetMaterialByUID(uid) ? uid : GetUIDByMaterialName(materialNameFallBack);
            // A UID in the collection is used as it is; otherwise materialNameFallBack is looked
            // up, and a name that is not found leaves the result null.
            if (uidMaterialName != String.Empty)
            {
                material = _dictMaterials[uidMaterialName];
            }
            else
            {
                // Names are recorded in lowercase and checked before adding, so 'Oak' and a later
                // 'OAK' leave the single entry 'oak'; null is returned in both branches.
                if (missingMaterials.Contains(materialNameFallBack.ToLower()))
                    return material;

                missingMaterials.Add(materialNameFallBack.ToLower());
            }
            return material;


        }
        #endregion
        #region string GetUIDByMaterialName(string materialName)
        /// <summary>
        /// Haal een uid op aan een opgegeven de materiaalnaam
        /// </summary>
        /// <param name="materialName"></param>
        /// <returns></returns>
        public string GetUIDByMaterialName(string materialName)
        {
			// Upper-cased names are compared, so 'oak' finds 'Oak'; if several materials share a
			// name apart from case, the first in dictionary enumeration order wins, and no match
			// gives null from FirstOrDefault.
			var test = _dictMaterials.Values.Where(mat => mat.Name.ToUpper() == materialName.ToUpper()).Select(mat => mat.UID).FirstOrDefault();
            // Null is turned into an empty string, which is what callers test for.
            return   test ?? string.Empty;
        }

		
        #endregion
        #region string GetUIDByMaterialImportCode(string materialImportCode)
        /// <summary>
        /// Haal het materiaaluid op aan een materiaalimportcode
        /// </summary>
        /// <param name="materialImportCode"></param>
        /// <returns></returns>
        public string GetUIDByMaterialImportCode(string materialImportCode)
        {
            // The same first-match scan as the name lookup, ignoring case, but against ImportCode;
            // a miss becomes an empty string on the next line.
            var uid = _dictMaterials.Values.Where(mat => mat.ImportCode.ToUpper() == materialImportCode.ToUpper()).Select(mat => mat.UID).FirstOrDefault();
            return (uid == null) ? string.Empty : uid;
        }
        #endregion
        public string GetUIDByTypeName(string typeName)
        { throw new NotImplementedException(); }

        public ISheetMaterial GetTypeByUID(string uid, string typeNameFallBack, Dictionary<string, string> missingTypes)
        {
            throw new NotImplementedException();
        }


        public ISheetMaterial GetTypeByName(string typeName, ref Dictionary<string, string> missingTypes)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Haalt een Material object op aan de hand van een opgegeven naam.
        /// Is de naam leeg, gelijk aan 'r1' of niet gevonden, dan wordt null geretourneerd.
        /// </summary>
        /// <param name="materialName"></param>
        /// <returns></returns>
        public ISheetMaterial GetMaterialByName(string materialName)
        {
            // Empty input and the translated 'r1' text are rejected; the latter is what
            // GetMaterialNameByUID returns for an unknown UID, so feeding that result back gives
            // null without a search.
            if (string.IsNullOrEmpty(materialName) || materialName == "r1".Translate()) return null;

            var materialUid = GetUIDByMaterialName(materialName);
            // IsNullOrEmpty covers the empty string that GetUIDByMaterialName returns when no name
            // matches.
            if (string.IsNullOrEmpty(materialUid)) return null;

            return _dictMaterials[materialUid];
           
        }
        #region ISheetMaterial GetMaterialByName(string materialName, IList<string> missingMaterials)
        /// <summary>
        /// Haalt een Material object op aan de hand van een opgegeven naam.
        /// Is de naam leeg of wordt er geen material object gevonden, dan wordt een nieuw
        /// leeg SheetMaterial geretourneerd. Een niet gevonden naam wordt aan missingMaterials toegevoegd.
        /// </summary>
        /// <param name="materialName"></param>
        /// <param name="missingMaterials"></param>
        /// <returns></returns>
        public ISheetMaterial GetMaterialByName(string materialName, IList<string> missingMaterials)
        {
            ISheetMaterial material;

            // A whitespace-only name returns a new SheetMaterial at once and is not recorded as
            // missing; this overload does not return null.
            if (materialName.Trim() == String.Empty)
            {
                material = new SheetMaterial(_textconvert, _settingsLocalization, _priceCalculator);
                return material;
            }

            var uid = GetUIDByMaterialName(materialName);
            if (uid != "")
            {
                material = _dictMaterials[uid];
            }
            else
            {
                // Names are stored in lowercase and only once, the same rule as the fallback-name
                // overload, so both can share one list.
                if (!missingMaterials.Contains(materialName.ToLower()))
                {
                    missingMaterials.Add(materialName.ToLower());
                }
                // Each miss creates a separate new SheetMaterial with this collection's services;
                // it is not added to the dictionary.
                material = new SheetMaterial(_textconvert, _settingsLocalization, _priceCalculator);

               
            }

            return material;
        } 
        #endregion

        #region IEnumerator<ISheetMaterial> GetEnumerator()
        public IEnumerator<ISheetMaterial> GetEnumerator()
        {
            // Enumerates the dictionary values, so changing the collection during iteration makes
            // the enumerator throw InvalidOperationException.
            return _dictMaterials.Values.GetEnumerator();
        }
        #endregion

        #region IEnumerator IEnumerable.GetEnumerator()
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
        
    }
}
