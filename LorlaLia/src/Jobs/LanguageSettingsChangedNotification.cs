/*
 * Broadcasts a change of user interface language by publishing the chosen ILanguage as the payload
 * of ChangeLanguageEvent on the shared Prism event aggregator; the class keeps no other state.
 */
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Languages;


namespace LorlaLia.Jobs
{
    public class LanguageSettingsChangedNotification : ILanguageSettingsChangedNotification
    {
        private readonly IEventAggregator _eventAggregator;

        public LanguageSettingsChangedNotification(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Notify(ILanguage language)
        {
            _eventAggregator.GetEvent<ChangeLanguageEvent>().Publish(language);
        }

        
    }
}
