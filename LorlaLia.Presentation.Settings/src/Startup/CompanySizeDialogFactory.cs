/*
 * Shows the company size view modally over an IndustryTypesViewModel built from the injected
 * industry settings, so this dialog and the industry types dialog read and write the same settings
 * object; nothing is returned to the caller.
 */
namespace LorlaLia.Presentation.Settings.Startup
{
    using LorlaLia.Settings.Interfaces.Entity;
    using General;

    public class CompanySizeDialogFactory
    {
        private readonly ISettingsIndustryTypes _industryTypes;

        public CompanySizeDialogFactory(ISettingsIndustryTypes industryTypes)
        {
            _industryTypes = industryTypes;
        }
        
        public void ShowDialog()
        {
            var thiefsAttention = new CompanySizeSettingsSelectorView();
            var datacontext = new IndustryTypesViewModel(_industryTypes);
            thiefsAttention.DataContext = datacontext;
            thiefsAttention.ShowDialogModal();
        }
    }
}
