/*
 * Code-behind for the grooving settings window; it only loads its markup.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
	public partial class OptimizationSettingsGroovingSelectorView : WindowBase
	{
		public OptimizationSettingsGroovingSelectorView()
		{
			this.InitializeComponent();
		}
	}
}
