/*
 * Code-behind for the customer view's XAML: the constructor only loads the markup through
 * InitializeComponent and adds no behaviour of its own.
 */
using System.Windows.Controls;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Customers
{
  /// <summary>
  /// Interaction logic for CustomerView.xaml
  /// </summary>
  public partial class CustomerView : WindowBase
  {
    public CustomerView()
    {
      InitializeComponent();
    }
  }
}
