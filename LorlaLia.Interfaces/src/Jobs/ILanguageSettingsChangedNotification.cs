/*
 * Announces a language settings change, passing the new language.
 */
using LorlaLia.Languages;

namespace LorlaLia.Interfaces.Jobs
{
    public interface ILanguageSettingsChangedNotification
    {
        void Notify(ILanguage language);
    }
}
