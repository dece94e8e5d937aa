/*
 * An enumerable set of dash patterns that can also be looked up by string key.
 */
using System.Collections.Generic;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IEdgingDashPatterns : IEnumerable<IDashPattern>
    {
        IEnumerable<string> Keys { get; }

        IDashPattern this[string key] { get; }
    }
}
