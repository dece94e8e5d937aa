/*
 * Code-behind for the prompt window, which derives from WindowBase rather than UserControl and
 * only loads its markup.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.OptimizedResults
{
    /// <summary>
    /// Interaction logic for ReOptimizationPromptView.xaml
    /// </summary>
    public partial class ReOptimizationPromptView : WindowBase
    {
        public ReOptimizationPromptView()
        {
            InitializeComponent();
        }
    }
}
