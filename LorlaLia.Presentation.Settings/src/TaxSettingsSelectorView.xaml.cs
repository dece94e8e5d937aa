/*
 * Code-behind for the tax settings window that only loads its XAML; TaxSettingsSelectorFactory
 * supplies its view model as DataContext before showing it modally.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for TaxSettingsSelectorView.xaml
    /// </summary>
    public partial class TaxSettingsSelectorView : WindowBase
    {
        public TaxSettingsSelectorView()
        {
            InitializeComponent();
        }
    }
}
