/*
 * Builds a WPF CompositeCollection from a group of replacement materials given as text.
 */
using System.Windows.Data;

using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IReplacementMaterialsCollection
    {
        CompositeCollection Create(IReplacementMaterialsGroupAsText replacementMaterialsGroupAsText);
    }
}
