/*
 * Creates IResourceDictionary instances through a parameterless Create; Source stays settable on
 * the result.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface IResourceDictionaryFactory
    {
        IResourceDictionary Create();
    }
}
