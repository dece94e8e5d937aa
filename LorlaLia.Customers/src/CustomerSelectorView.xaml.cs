/*
 * Code-behind for the customer-selection window, which only loads its markup.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InfraStructure.Xaml.Controls.Display;

namespace LorlaLia.Customers
{
	public partial class CustomerSelectorView
	{
		public CustomerSelectorView()
		{
			InitializeComponent();
		}
	}
}
