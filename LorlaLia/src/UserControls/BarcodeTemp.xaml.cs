/*
 * Code-behind for the BarcodeTemp user control; its constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.UserControls
{
    /// <summary>
    /// Interaction logic for BarcodeTemp.xaml
    /// </summary>
    public partial class BarcodeTemp : UserControl
    {
        public BarcodeTemp()
        {
            InitializeComponent();
        }
    }
}
