/*
 * Code-behind whose constructor only loads the markup; all visuals come from the XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.UserControls
{
    /// <summary>
    /// Interaction logic for PanelPreview.xaml
    /// </summary>
    public partial class PanelPreview : UserControl
    {
        public PanelPreview()
        {
            // The named Border fields stay null until this call loads the markup.
            InitializeComponent();
        }
    }
}
