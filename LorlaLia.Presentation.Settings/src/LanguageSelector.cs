/*
 * Changes the interface language through the localization settings and skips the change when the
 * requested language's value already matches the stored one. It can also reset the stored language
 * to the default culture name taken from the resources.
 */
namespace LorlaLia.Presentation.Settings {
  using Interfaces;
  using Languages;
  using Languages.Properties;
  using LorlaLia.Settings.Interfaces;

  public class LanguageSelector : ILanguageSelector
  {
    private readonly ISettingsLocalization settingsLocalization;

    public LanguageSelector(ISettingsLocalization settingsLocalization) {
      this.settingsLocalization = settingsLocalization;
    }

    public void SwitchLanguage(ILanguage language) {
      if (SwitchLanguageWillHaveNoEffect(language)) return;
      settingsLocalization.ChangeLanguage(language);
    }

    private bool SwitchLanguageWillHaveNoEffect(ILanguage language) {
      return settingsLocalization.Language == language.Value;
    }

    public void SetDefaultLanguage() {
      // Assigns the stored name directly instead of going through ChangeLanguage.
      settingsLocalization.Language = Resources.CultureInfoShortName;
    }
  }
}
