#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace LorlaLia.Infrastructure.ExtensionMethods
{
    /// <summary>
    /// Contains extension methods regarding enumerables
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Gets the index of a specific object in an enumerable
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="obj">The enumerable</param>
        /// <param name="value">The value to locate</param>
        /// <returns>The index of the object</returns>
        public static int IndexOf<T>(this IEnumerable<T> obj, T value)
        {
            // Non-matching items map to -1 and Max picks the largest index, so this returns the
            // last match, not the first; -1 when nothing matches. An empty sequence also yields -1.
            return obj.Select((d, i) => EqualityComparer<T>.Default.Equals(d, value) ? i : -1).DefaultIfEmpty(-1).Max();
        }

        /// <summary>
        /// Gets the index of a specific object in an enumerable
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="obj">The enumerable</param>
        /// <param name="value">The value to locate</param>
        /// <param name="comparer">The comparer used to compare values</param>
        /// <returns>The index of the object</returns>
        public static int IndexOf<T>(this IEnumerable<T> obj, T value, IEqualityComparer<T> comparer)
        {
            // Same scheme as the overload above: last matching index, -1 if none, including an empty
            // sequence.
            return obj.Select((d, i) => comparer.Equals(d, value) ? i : -1).DefaultIfEmpty(-1).Max();
        }
    }
}
