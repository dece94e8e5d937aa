/*
 * Write side of a material collection, keyed by UID as Remove(uid) and Add(uid, value) show, plus
 * clear, update and duplicate.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IModifyableMaterials<T> : IEnumerable<T> where T : class, IMaterial
    {
        void Clear();
        void Remove(string uid);
        void Add(T material);
        void Add(string uid, T value);

        void Update(T material);
        /// <summary>
        /// Returns the new copy so the caller can select or edit it.
        /// </summary>
        T Duplicate(T selectedMaterial);
    }
}
