/*
 * Code-behind for the piece panel user control. It only builds the content defined in XAML.
 */
using System.Windows.Controls;

namespace LorlaLia.UserControls
{
    /// <summary>
    ///   Interaction logic for PanelPiece.xaml
    /// </summary>
    public partial class PanelPiece : UserControl
    {
        public PanelPiece()
        {
            InitializeComponent();
        }
    }
}
