/*
 * Code-behind for the blade-thickness window; its behaviour comes from the view model bound as
 * DataContext.
 */
namespace LorlaLia.Presentation.Settings
{
    using LorlaLia.InfraStructure.Xaml;

    public partial class OptimizationSettingsBladeThicknessSelectorView : WindowBase
    {
        public OptimizationSettingsBladeThicknessSelectorView()
        {
            InitializeComponent();
        }
    }
}
