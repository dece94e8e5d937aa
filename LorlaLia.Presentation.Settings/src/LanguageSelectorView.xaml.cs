/*
 * Window code-behind that only loads its XAML, which holds a single list box named
 * LanguageListBox.
 */
namespace LorlaLia.Presentation.Settings
{
using System.Windows.Controls;
using InfraStructure.Xaml;

/// <summary>
/// Interaction logic for LanguageSelectorView.xaml
/// </summary>
public partial class LanguageSelectorView : WindowBase
{
  public LanguageSelectorView() {
    this.InitializeComponent();
  }
}
}
