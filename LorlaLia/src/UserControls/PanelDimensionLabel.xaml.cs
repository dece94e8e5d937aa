/*
 * Code-behind for a user control with no content of its own; the constructor only loads its XAML.
 */
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows.Controls;

namespace LorlaLia.UserControls
{
    /// <summary>
    /// Parts view: Length x width
    /// </summary>
    public partial class PanelDimensionLabel : UserControl
    {
        public PanelDimensionLabel()
        {
            this.InitializeComponent();
        }
    }
}
