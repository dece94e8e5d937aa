/*
 * Code-behind for the advanced piece options window; its constructor only loads the XAML layout,
 * overlay included.
 */
using System.Windows;
using System.Windows.Controls;
using LorlaLia.Forms.ViewModels;
using DataObjects;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for PieceAdvancedView.xaml
    /// </summary>
    public partial class PieceAdvancedView
    {
        public PieceAdvancedView()
        {
            InitializeComponent();            
        }
    }
}
