/*
 * Shows the industry types view modally over a new IndustryTypesViewModel built from the injected
 * settings; the view model saves into those settings itself, and ShowDialog returns once the
 * dialog closes.
 */
namespace LorlaLia.Presentation.Settings.Startup
{
    using LorlaLia.Settings.Interfaces.Entity;
    using General;

    public class IndustryTypesDialogFactory
    {
        private readonly ISettingsIndustryTypes _industryTypes;

        public IndustryTypesDialogFactory(ISettingsIndustryTypes industryTypes)
        {
            _industryTypes = industryTypes;
        }
        
        public void ShowDialog()
        {
            var thiefsAttention = new IndustryTypesSettingsSelectorView();
            var datacontext = new IndustryTypesViewModel(_industryTypes);
            thiefsAttention.DataContext = datacontext;
            var result = thiefsAttention.ShowDialogModal();
        }
    }
}
