/*
 * Window whose constructor only loads its paired markup layout and adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Materials
{
	/// <summary>
	/// Interaction logic for SheetMaterialsView.xaml
	/// </summary>
	public partial class SheetMaterialsView : LorlaLia.InfraStructure.Xaml.WindowBase
	{
		public SheetMaterialsView()
		{
			// The ActionButton field stays null until this call builds the markup.
			this.InitializeComponent();
		}
	}
}
