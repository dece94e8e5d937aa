/*
 * Code-behind for the tax settings view, which only loads its XAML markup.
 */
using System.Windows.Controls;

namespace LorlaLia.Presentation.Settings
{
	public partial class TaxSettingsView : UserControl
	{
		public TaxSettingsView()
		{
			this.InitializeComponent();
		}
	}
}
