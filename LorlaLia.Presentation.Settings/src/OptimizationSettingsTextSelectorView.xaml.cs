/*
 * Code-behind for the text settings window; it only loads its XAML layout and leaves all behavior
 * to the bound view model.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;


namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for OptimizationSettingsTextSelectorView.xaml
    /// </summary>
    public partial class OptimizationSettingsTextSelectorView : WindowBase
    {
        public OptimizationSettingsTextSelectorView()
        {
            InitializeComponent();
        }
    }
}
