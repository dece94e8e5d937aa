/*
 * Declares a single operation that reloads from a given resource dictionary.
 */
using LorlaLia.Infrastrucutre.Xaml.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IAppWrapper
    {
        void ReloadResourceDictionary(IResourceDictionary rd);
    }
}
