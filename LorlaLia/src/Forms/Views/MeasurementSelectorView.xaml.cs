/*
 * Code-behind for the measurement unit picker window; it only loads its XAML content via
 * WindowBase.
 */
using System.Windows;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for MeasurementSelectorView.xaml
    /// </summary>
    public partial class MeasurementSelectorView : WindowBase
    {
        public MeasurementSelectorView()
        {
            this.InitializeComponent();          
        }
    }
}
