/*
 * Code-behind for the update progress window; it only loads its XAML content, with behaviour from
 * WindowBase.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for UpdaterDisplayView.xaml
    /// </summary>
    public partial class UpdaterDisplayView : WindowBase
    {
        public UpdaterDisplayView()
        {
            this.InitializeComponent();
           
        }
    }
}
