using LorlaLia.Languages;

namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface ILanguageSelector
    {
        void SwitchLanguage(ILanguage language);

        void SetDefaultLanguage();
    }
}
