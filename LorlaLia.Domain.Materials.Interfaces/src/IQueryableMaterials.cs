/*
 * Read side of a material collection: count and lookups by UID, material name or type name, with
 * variants that record names not found instead of only returning a result.
 */
using System.Collections.Generic;


namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IQueryableMaterials<T> : IEnumerable<T> where T : class, IMaterial
    {
        int Count{get;}

        /// <summary>
        /// TryGetMaterialByUID and GetMaterialByUID are separate members so implementations can
        /// treat a missing UID differently; CanGetMaterialByUID checks first.
        /// </summary>
        T TryGetMaterialByUID(string uid);
        T GetMaterialByUID(string uid);

        string GetUIDByTypeName(string name);

        T GetMaterialByName(string materialName );

        /// <summary>
        /// The list parameter lets a caller collect unresolved names across many lookups.
        /// </summary>
        T GetMaterialByName(string materialName, IList<string> missingMaterials);

        string GetUIDByMaterialName(string materialName);

        string GetMaterialNameByUID(string uid);

        bool CanGetMaterialByUID(string uid);

        /// <summary>
        /// The dictionary is passed by ref, so an implementation may add to it or replace it
        /// entirely.
        /// </summary>
        T GetTypeByName(string typeName, ref Dictionary<string, string> missingTypes);
    }
}
