/*
 * Code-behind for a WindowBase window whose markup defines no content. The constructor only loads
 * that markup, and the Loaded handler does nothing.
 */
#region

using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Composite.Presentation.Regions;
using LorlaLia.Classes;
using LorlaLia.Events;
using LorlaLiaDL.Helpers;

#endregion

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for EdgeMaterialView.xaml
    /// </summary>
    public partial class EdgingMaterialView : WindowBase
    {
        public EdgingMaterialView()
        {
            // Loads the XAML that declares this window as a WindowBase root.
            InitializeComponent();
        }

        private void WindowBase_Loaded(object sender,
                                       RoutedEventArgs e)
        {
        }
    }
}
