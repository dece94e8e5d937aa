/*
 * Code-behind for the prompt window that only loads its XAML.
 */
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems
{
    public partial class JobInputItemTypePromptView
    {
        public JobInputItemTypePromptView()
        {
            InitializeComponent();
        }
    }
}
