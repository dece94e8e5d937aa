/*
 * Shows the language selector dialog, then fills the tax, user and company settings with
 * placeholder text from the language resources. The dialog's result is not read, so the defaults
 * are written however the dialog closes.
 */
using LorlaLia.Languages.Properties;
using LorlaLia.Presentation.Settings;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Services
{
    public class StartupPromptDefaultLanguage
    {
        private readonly LanguageSelectorViewModelDialogFactory _languageSelectorViewModelDialogFactory;
        private readonly ISettingsTax _settingsTax;
        private readonly ISettingsCompany _settingsCompany;
        private readonly ISettingsUser _settingsUser;

        public StartupPromptDefaultLanguage(LanguageSelectorViewModelDialogFactory languageSelectorViewModelDialogFactory,
            ISettingsTax settingsTax,
            ISettingsCompany settingsCompany,
            ISettingsUser settingsUser)
        {
            _languageSelectorViewModelDialogFactory = languageSelectorViewModelDialogFactory;
            _settingsTax = settingsTax;
            _settingsCompany = settingsCompany;
            _settingsUser = settingsUser;
        }


        public void ShowDialog()
        {
            _languageSelectorViewModelDialogFactory.Prompt();
            // Runs after Prompt returns, every time ShowDialog is called, and overwrites any
            // values already entered in these settings.
            DefaultLanguage();
        }


        private void DefaultLanguage()
        {
            // Tax, user and company settings are filled in turn, and none of these assignments
            // depends on another.
            _settingsTax.TaxNumber = Resources.YourTaxNumber;
            _settingsTax.Tax1Name = Resources.YourTaxName;
            // Both tax names get the same placeholder text.
            _settingsTax.Tax2Name = Resources.YourTaxName;

            _settingsUser.UserName = Resources.YourName;
            _settingsUser.UserEmailAddress = Resources.YourEmailAddress;
            _settingsUser.UserTitle = Resources.YourTitle;

            _settingsCompany.CompanyName = Resources.YourCompany;
            _settingsCompany.CompanyRegNumber = Resources.YourCompanyNumber;
            _settingsCompany.CompanyPhone = Resources.YourCompanyPhone;
            _settingsCompany.CompanyFax = Resources.YourCompanyFax;
            _settingsCompany.CompanyEmail = Resources.YourCompanyEmail;
            _settingsCompany.CompanyWebsite = Resources.YourCompanyWebsite;
            // The two street lines use one resource and differ only by the fixed English suffix
            // added here.
            _settingsCompany.CompanyAddressStreet1 = Resources.YourCompanyAddress + " Street";
            _settingsCompany.CompanyAddressStreet2 = Resources.YourCompanyAddress + " Street 2";
            _settingsCompany.CompanyAddressArea = Resources.YourCompanyArea;
            _settingsCompany.CompanyAddressProvince = Resources.YourCompanyProvince;
            _settingsCompany.CompanyAddressCountry = Resources.YourCompanyCountry;
            // Bank details have no placeholder text and are cleared to empty strings.
            _settingsCompany.CompanyBankSwiftCode = "";
            _settingsCompany.CompanyBankName = "";
            _settingsCompany.CompanyBankBranchCode = "";
            _settingsCompany.CompanyBankBranch = "";
            _settingsCompany.CompanyBankAccountNumber = "";
            _settingsCompany.CompanyBankAccountHolder = "";
        }
    }
}
