/*
 * Broadcasts a theme change by publishing the chosen ITheme as the payload of ChangeThemeEvent on
 * the shared Prism event aggregator; the class keeps no state beyond the aggregator.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Themes;


namespace LorlaLia.Jobs
{
    public class ThemeSettingsChangedNotification : IThemeSettingsChangedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public ThemeSettingsChangedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Notify( ITheme newTheme)
        {
            _eventAggregator.GetEvent<ChangeThemeEvent>().Publish(newTheme);
        }

        
    }
}
