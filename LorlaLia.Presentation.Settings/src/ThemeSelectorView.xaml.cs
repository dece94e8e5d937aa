/*
 * Code-behind for the theme selector window, which only loads its XAML markup.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
	public partial class ThemeSelectorView : WindowBase
	{
		public ThemeSelectorView()
		{
			this.InitializeComponent();
		}
	}
}
