/*
 * Code-behind for the hardware item window; the constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems.Plugins.Hardware
{
	/// <summary>
	/// Interaction logic for HardwareItemView.xaml
	/// </summary>
	public partial class HardwareItemView : WindowBase
	{
		public HardwareItemView()
		{
			this.InitializeComponent();
		}
	}
}
