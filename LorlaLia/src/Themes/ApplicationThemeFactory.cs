using System.Collections.Generic;

namespace LorlaLia.Themes
{
    /// <summary>
    /// The themes the LorlaLia.Themes assembly holds, each named as the theme setting stores it and
    /// pointing at its resource dictionary the way SettingsValidateTheme loads it.
    /// </summary>
    public class ApplicationThemeFactory : IApplicationThemeFactory
    {
        public IEnumerable<ITheme> InitializeThemes()
        {
            return new List<ITheme>
            {
                new Theme("Light", "Light", "/LorlaLia.Themes;component/Light.xaml")
            };
        }
    }
}
