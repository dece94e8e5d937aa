/*
 * Fills a company settings object with name, registration, contact, address and bank details from
 * the application's registry key. Each string is read with a default for a missing value, and a
 * second fallback is applied by ?? before conversion where GetValue still yields null. Contact and
 * address fields fall back to localized placeholder resources; bank fields fall back to an empty
 * string on null. Any failure is tracked in analytics and rethrown as a settings-load error,
 * leaving fields set so far in place.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Registry;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
    public class SettingsCompanyRegistryLoadRepository : ISettingsCompanyRegistryLoadRepository
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public SettingsCompanyRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void LoadFromRegistry(ISettingsCompany settingsCompany)
        {
            // Null is rejected before the try block, so it is not tracked or wrapped.
            if (settingsCompany == null) throw new ArgumentNullException("settingsCompany");

            try
            {
                var key = _lorlaLiaEnvironment.ApplicationRegistryPath;
                // GetValue returns the default only when the value name is missing; the ?? branch
                // applies only if GetValue itself returns null.
                settingsCompany.CompanyName = LorlaLiaConversion.ToString(key.GetValue("CompanyName", Resources.YourCompany) ?? Resources.YourCompany);
                settingsCompany.CompanyRegNumber = LorlaLiaConversion.ToString(key.GetValue("CompanyRegNumber", Resources.YourCompanyNumber) ?? Resources.YourCompanyNumber);
                settingsCompany.CompanyPhone = LorlaLiaConversion.ToString(key.GetValue("CompanyPhone", Resources.YourCompanyPhone) ?? Resources.YourCompanyPhone);
                settingsCompany.CompanyFax = LorlaLiaConversion.ToString(key.GetValue("CompanyFax", Resources.YourCompanyFax) ?? Resources.YourCompanyFax);
                settingsCompany.CompanyEmail = LorlaLiaConversion.ToString(key.GetValue("CompanyEmail", Resources.YourCompanyEmail) ?? Resources.YourCompanyEmail);
                settingsCompany.CompanyWebsite = LorlaLiaConversion.ToString(key.GetValue("CompanyWebsite", Resources.YourCompanyWebsite) ?? Resources.YourCompanyWebsite);
                // Street defaults append a line number to the shared address resource, so a
                // missing Street1 becomes that resource followed by " 1" and a missing Street2
                // becomes it followed by " 2".
                settingsCompany.CompanyAddressStreet1 = LorlaLiaConversion.ToString(key.GetValue("CompanyAddressStreet1", (Resources.YourCompanyAddress + " 1")) ?? (Resources.YourCompanyAddress + " 1"));
                settingsCompany.CompanyAddressStreet2 = LorlaLiaConversion.ToString(key.GetValue("CompanyAddressStreet2", (Resources.YourCompanyAddress + " 2")) ?? (Resources.YourCompanyAddress + " 2"));
                // A missing area value defaults to the literal "5550", which stays the same in
                // every language; the localized area resource is used only when GetValue returns
                // null.
                settingsCompany.CompanyAddressArea = LorlaLiaConversion.ToString(key.GetValue("CompanyAddressArea", ("5550" /*do not localize*/)) ?? Resources.YourCompanyArea);
                settingsCompany.CompanyAddressProvince = LorlaLiaConversion.ToString(key.GetValue("CompanyAddressProvince", Resources.YourCompanyProvince) ?? Resources.YourCompanyProvince);
                settingsCompany.CompanyAddressCountry = LorlaLiaConversion.ToString(key.GetValue("CompanyAddressCountry", Resources.YourCompanyCountry) ?? Resources.YourCompanyCountry);


                // Bank values end with an empty-string fallback on null rather than a placeholder
                // resource.
                settingsCompany.CompanyBankName = LorlaLiaConversion.ToString(key.GetValue("CompanyBankName", "") ?? "");
                settingsCompany.CompanyBankBranch = LorlaLiaConversion.ToString(key.GetValue("CompanyBankBranch", "") ?? "");
                settingsCompany.CompanyBankBranchCode = LorlaLiaConversion.ToString(key.GetValue("CompanyBankBranchCode", "") ?? "");
                settingsCompany.CompanyBankAccountHolder = LorlaLiaConversion.ToString(key.GetValue("CompanyBankAccountHolder", "") ?? "");
                settingsCompany.CompanyBankAccountNumber = LorlaLiaConversion.ToString(key.GetValue("CompanyBankAccountNumber", "") ?? "");
                settingsCompany.CompanyBankSwiftCode = LorlaLiaConversion.ToString(key.GetValue("CompanyBankSwiftCode", "") ?? "");
            }
            catch (Exception ex)
            {
                // The rethrown exception carries only the original message text after "Settings
                // Not Loaded +".
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + " - " + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException("Settings Not Loaded +" + ex.Message);
            }


   
        }
    }
}
