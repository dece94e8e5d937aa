using System.Windows;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
	public partial class OptimizationSettingsHolesSelectorView : WindowBase
	{
		public OptimizationSettingsHolesSelectorView()
		{
			this.InitializeComponent();
		}
	}
}
