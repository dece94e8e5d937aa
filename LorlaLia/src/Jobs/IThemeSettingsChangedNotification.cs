/*
 * Contract for announcing that the theme has changed, passing the new theme.
 */
using LorlaLia.Themes;

namespace LorlaLia.Jobs
{
	public interface IThemeSettingsChangedNotification
	{
		void Notify( ITheme newTheme );
	}
}
