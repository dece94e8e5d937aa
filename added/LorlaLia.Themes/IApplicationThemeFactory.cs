using System.Collections.Generic;

namespace LorlaLia.Themes
{
    public interface IApplicationThemeFactory
    {
        IEnumerable<ITheme> InitializeThemes();
    }
}
