/*
 * Code-behind for the pieces layout view; it only loads the XAML-defined content and holds no
 * logic of its own.
 */
namespace LorlaLia.Forms.Views {
    using System.Windows;
    using System.Windows.Controls;
    using LorlaLia.NewMaterials;
    using LorlaLia.Forms.ViewModels;
    using LorlaLiaDL.Interfaces;
    using LorlaLiaDL;
	using LorlaLiaDL.Models;

	public partial class PiecesView : UserControl {
        public PiecesView() {
            InitializeComponent();
        } // END CONSTRUCTOR

	}
}
