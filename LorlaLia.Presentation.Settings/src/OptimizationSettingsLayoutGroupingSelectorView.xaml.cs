/*
 * Window code-behind that does nothing but load its XAML markup through InitializeComponent.
 */
namespace LorlaLia.Presentation.Settings
{
using System.Windows.Controls;
using InfraStructure.Xaml;

/// <summary>
/// Interaction logic for OptimizationSettingsLayoutGroupingSelectorView.xaml
/// </summary>
public partial class OptimizationSettingsLayoutGroupingSelectorView : WindowBase
{
  public OptimizationSettingsLayoutGroupingSelectorView() {
    this.InitializeComponent();
  }
}
}
