/*
 * Code-behind for the sub-size dialog window, built on WindowBase, which only loads the XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Interaction logic for MaterialSubSizeInputView.xaml
    /// </summary>
    public partial class MaterialSubSizeInputView : WindowBase
    {
        public MaterialSubSizeInputView()
        {
            InitializeComponent();
        }
    }
}
