/*
 * Code-behind for the line options window: the constructor only loads the XAML, and the behaviour
 * comes from the assigned view model.
 */
using System.Windows;
using System.Windows.Controls;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
	/// <summary>
	/// Interaction logic for OptimizationSettingsLineSelectorView.xaml
	/// </summary>
	public partial class OptimizationSettingsLineSelectorView : WindowBase
	{
		public OptimizationSettingsLineSelectorView()
		{
			this.InitializeComponent();
		}
	}
}
