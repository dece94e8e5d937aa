/*
 * A named dash pattern: a string key plus the sequence of dash lengths passed to DrawDashLine.
 */
using System.Collections.Generic;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IDashPattern
    {
        /// <summary>
        /// Is also used as the identifier of the dash patern when saving / loading from the repository.
        /// </summary>
        string UID { get; } 
        IEnumerable<double> Dashes { get; }
    }
}
