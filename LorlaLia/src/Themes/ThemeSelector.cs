using System;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Factories;

namespace LorlaLia.Themes
{
    /// <summary>
    /// Shows a theme by loading its resource dictionary in place of the program's merged ones.
    /// </summary>
    public class ThemeSelector : IThemeSelector
    {
        private readonly IAppWrapper _app;
        private readonly IResourceDictionaryFactory _resourceDictionaryFactory;
        private readonly IUriFactory _uriFactory;

        public ThemeSelector(IAppWrapper app, IResourceDictionaryFactory resourceDictionaryFactory, IUriFactory uriFactory)
        {
            _app = app;
            _resourceDictionaryFactory = resourceDictionaryFactory;
            _uriFactory = uriFactory;
        }

        public void SwtichVisualTheme(ITheme theme)
        {
            var resourceDictionary = _resourceDictionaryFactory.Create();
            resourceDictionary.Source = _uriFactory.Create(theme.Value, UriKind.RelativeOrAbsolute);
            _app.ReloadResourceDictionary(resourceDictionary);
        }
    }
}
