/*
 * Code-behind for an update-available user control; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace LorlaLia.ComponentViews
{
    /// <summary>
    /// Interaction logic for UpdateAvailableControl.xaml
    /// </summary>
    public partial class UpdateAvailableControl : UserControl
    {
        public UpdateAvailableControl()
        {
            InitializeComponent();
        }
        
    }
}
