/*
 * Code-behind for a WindowBase window whose markup holds one empty, named ListView. Nothing here
 * fills the list or reacts to it.
 */
#region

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
    public partial class EdgingMaterialsView : WindowBase
    {
        public EdgingMaterialsView()
        {
            // Creates the EdgingMaterialsListView field from the markup, so that field is set only
            // after this call.
            InitializeComponent();
        }
    }
}
