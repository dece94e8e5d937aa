/*
 * Code-behind for the bulk material change window; its constructor only loads the XAML layout and
 * nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using LorlaLia.Forms.ViewModels;

namespace LorlaLia.Forms.Views
{
    /// <summary>
    /// Interaction logic for MaterialMassChangerView.xaml
    /// </summary>
    public partial class MaterialMassChangerView
    {
        public MaterialMassChangerView()
        {
            InitializeComponent();
        }
    }
}
