/*
 * Checks at startup that a business size has been chosen, reading SizeOfBusiness from the industry
 * type settings, and shows the company size dialog through ValidationPrompt when the check fails.
 */
using LorlaLia.Interfaces.Services;
using LorlaLia.Presentation.Settings.Startup;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Services
{
    public class SettingsValidateCompanySize : ISettingsValidate
    {
        private readonly CompanySizeDialogFactory _companySizeDialogFactory;
        private readonly ISettingsIndustryTypes _settingsIndustryTypes;

        public SettingsValidateCompanySize(CompanySizeDialogFactory companySizeDialogFactory,
            ISettingsIndustryTypes settingsIndustryTypes)
        {
            _companySizeDialogFactory = companySizeDialogFactory;
            _settingsIndustryTypes = settingsIndustryTypes;
        }

        public bool Validate()
        {
            // Null and empty both fail; any other text, even whitespace, passes.
            return !string.IsNullOrEmpty(_settingsIndustryTypes.SizeOfBusiness);
        }

        public void ValidationPrompt()
        {
            _companySizeDialogFactory.ShowDialog();
        }
    }
}
