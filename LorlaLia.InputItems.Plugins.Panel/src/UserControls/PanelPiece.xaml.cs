/*
 * Holds no logic beyond loading this user control's XAML through InitializeComponent in its
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.InputItems.Plugins.Panel.UserControls
{
    /// <summary>
    /// Interaction logic for PanelPiece.xaml
    /// </summary>
    public partial class PanelPiece : UserControl
    {
        public PanelPiece()
        {
            InitializeComponent();
        }
    }
}
