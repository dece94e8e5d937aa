/*
 * Checks at startup that the user has picked at least one industry type, and shows the industry
 * types dialog when none is set. Validate and ValidationPrompt are separate calls, so the caller
 * decides when to prompt after a failed check.
 */
using LorlaLia.Interfaces.Services;
using LorlaLia.Presentation.Settings.Startup;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Services
{
    public class SettingsValidateIndustryTypes : ISettingsValidate
    {
        private readonly IndustryTypesDialogFactory _industryTypesDialogFactory;
        private readonly ISettingsIndustryTypes _settingsIndustryTypes;

        public SettingsValidateIndustryTypes(IndustryTypesDialogFactory industryTypesDialogFactory,
            ISettingsIndustryTypes settingsIndustryTypes)
        {
            _industryTypesDialogFactory = industryTypesDialogFactory;
            _settingsIndustryTypes = settingsIndustryTypes;
        }

        public bool Validate()
        {
            // Any single flag is enough, and OptedOut counts as a valid answer, so a user who
            // declines to choose still passes the check.
            return _settingsIndustryTypes.CabinetMaking
                   || _settingsIndustryTypes.ShopFitting
                   || _settingsIndustryTypes.Kitchens
                   || _settingsIndustryTypes.Manufacturer
                   || _settingsIndustryTypes.CutAndEdgeSupplier
                   || _settingsIndustryTypes.GraniteSupplier
                   || _settingsIndustryTypes.GlassSupplier
                   || _settingsIndustryTypes.MetalFabricator
                   || _settingsIndustryTypes.Hobbyist
                   || _settingsIndustryTypes.WindowsDoorsFacades
                   || _settingsIndustryTypes.Other
                   || _settingsIndustryTypes.OptedOut;
        }

        public void ValidationPrompt()
        {
            // The factory shows the dialog; this method does not check the settings again
            // afterwards.
            _industryTypesDialogFactory.ShowDialog();
        }
    }
}
