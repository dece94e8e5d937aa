/*
 * Code-behind for the summary settings window that only loads its XAML through
 * InitializeComponent; any behaviour lives in the markup or a bound view model.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for SummarySettingsSelectorView.xaml
    /// </summary>
    public partial class SummarySettingsSelectorView : WindowBase
    {
        public SummarySettingsSelectorView()
        {
            InitializeComponent();
        }
    }
}
