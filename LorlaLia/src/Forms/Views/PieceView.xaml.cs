/*
 * Code-behind for the piece-editing window; it only builds the XAML-defined content and inherits
 * everything else from WindowBase.
 */
using System.Windows;
using System.Windows.Controls;

using Common;
using DataLayer;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for PieceView.xaml
    /// </summary>
    public partial class PieceView : WindowBase
    {

        public PieceView()
        {
            this.InitializeComponent();
        }
    }
}
