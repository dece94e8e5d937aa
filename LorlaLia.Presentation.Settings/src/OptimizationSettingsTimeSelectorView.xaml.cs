/*
 * Code-behind for a WindowBase window whose constructor only loads the layout defined in its XAML.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for OptimizationSettingsTimeSelectorView.xaml
    /// </summary>
    public partial class OptimizationSettingsTimeSelectorView : WindowBase
    {
        public OptimizationSettingsTimeSelectorView()
        {
            // Builds the controls from the XAML; without this call the window shows none of them.
            InitializeComponent();
        }
    }
}
