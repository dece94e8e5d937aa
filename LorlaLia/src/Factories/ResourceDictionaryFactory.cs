using LorlaLia.Infrastrucutre.Xaml.Interfaces;

namespace LorlaLia.Factories
{
    public class ResourceDictionaryFactory : IResourceDictionaryFactory
    {
        public IResourceDictionary Create()
        {
            return new ResourceDictionaryWrapper();
        }
    }
}
