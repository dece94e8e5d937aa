/*
 * Builds a WPF CompositeCollection from a group of replacement materials given as text together
 * with a string-to-string dictionary of saved data.
 */
using System.Collections.Generic;
using System.Windows.Data;

using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IMaterialsCollection
    {
        CompositeCollection Create(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText,
                                     Dictionary<string, string> saveData);
    }
}
