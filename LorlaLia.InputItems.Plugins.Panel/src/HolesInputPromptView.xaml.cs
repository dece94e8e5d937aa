/*
 * Code-behind for the hole prompt window: the constructor only loads the markup, and the factory
 * assigns the view model as DataContext.
 */
using LorlaLia.InfraStructure.Xaml;
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.InputItems.Plugins.Panel
{
    /// <summary>
    /// Interaction logic for HolesInputPromptView.xaml
    /// </summary>
    public partial class HolesInputPromptView : WindowBase
    {
        public HolesInputPromptView()
        {
            InitializeComponent();
        }
    }
}
