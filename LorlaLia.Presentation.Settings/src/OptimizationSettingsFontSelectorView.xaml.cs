/*
 * Code-behind for the font selector window, which derives from WindowBase and adds no logic of its
 * own.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for OptimizationSettingsFontSelectorView.xaml
    /// </summary>
    public partial class OptimizationSettingsFontSelectorView : WindowBase
    {
        public OptimizationSettingsFontSelectorView()
            : base()
        {
            // Loads the window's XAML content, including its bindings.
            this.InitializeComponent();
        }
    }
}
