/*
 * Code-behind for the trim window: the constructor only loads the XAML, and the behaviour comes
 * from the view model set as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for OptimizationSettingsTrimSelectorView.xaml
    /// </summary>
    public partial class OptimizationSettingsTrimSelectorView : WindowBase
    {
        public OptimizationSettingsTrimSelectorView()
        {
            this.InitializeComponent();
        }
    }
}
