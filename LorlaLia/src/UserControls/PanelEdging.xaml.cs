/*
 * Code-behind for an edging user control; it only loads its XAML, whose grid starts empty.
 */
using LorlaLiaDL.Interfaces;
using LorlaLiaDL;
using System.Windows.Controls;
using System.Windows;

namespace LorlaLia.UserControls
{
    public partial class PanelEdging : UserControl
    {
        public PanelEdging()
        {
            InitializeComponent();
        }
    }
}
