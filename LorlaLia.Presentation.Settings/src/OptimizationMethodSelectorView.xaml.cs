/*
 * Code-behind for the cutting-method window; all of its behaviour comes from the view model.
 */
namespace LorlaLia.Presentation.Settings
{
    using LorlaLia.InfraStructure.Xaml;

    public partial class OptimizationMethodSelectorView : WindowBase
    {
        public OptimizationMethodSelectorView()
        {
            InitializeComponent();
        }
    }
}
