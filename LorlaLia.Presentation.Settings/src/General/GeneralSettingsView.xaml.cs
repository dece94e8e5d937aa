/*
 * Code-behind for a WindowBase-derived window that does nothing beyond loading its XAML layout.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings.General
{
	/// <summary>
	/// Interaction logic for GeneralSettingsView.xaml
	/// </summary>
	public partial class GeneralSettingsView : WindowBase
	{
		#region Constructors
		public GeneralSettingsView()
		{
			// Without this call, the XAML-defined tab and buttons are never created.
			InitializeComponent();
		}
		#endregion
	}
}
