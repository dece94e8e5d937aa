/*
 * Code-behind for a sheet-materials window whose markup holds one button; the constructor only
 * loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for SheetMaterialsView.xaml
    /// </summary>
    public partial class SheetMaterialsView : WindowBase
    {
        public SheetMaterialsView()
        {
            InitializeComponent();
        }
    }
}
