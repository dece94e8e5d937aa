/*
 * Code-behind for the first-run company size window; its behaviour comes from the
 * IndustryTypesViewModel set as DataContext.
 */
namespace LorlaLia.Presentation.Settings.Startup
{
    using LorlaLia.InfraStructure.Xaml;

    public partial class CompanySizeSettingsSelectorView : WindowBase
    {
        public CompanySizeSettingsSelectorView()
        {
            InitializeComponent();
        }
    }
}
