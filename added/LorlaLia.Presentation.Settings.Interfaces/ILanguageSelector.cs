namespace LorlaLia.Presentation.Settings.Interfaces
{
    public interface ILanguageSelector
    {
        void SetDefaultLanguage();
    }
}
