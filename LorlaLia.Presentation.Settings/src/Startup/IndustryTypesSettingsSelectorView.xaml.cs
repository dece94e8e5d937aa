/*
 * Code-behind for the first-run industry types window; its behaviour comes from the
 * IndustryTypesViewModel set as DataContext.
 */
namespace LorlaLia.Presentation.Settings.Startup
{
    using LorlaLia.InfraStructure.Xaml;

    public partial class IndustryTypesSettingsSelectorView : WindowBase
    {
        public IndustryTypesSettingsSelectorView()
        {
            InitializeComponent();
        }
    }
}
