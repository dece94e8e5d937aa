/*
 * Code-behind for the groove prompt window: the constructor only loads the markup, and the factory
 * sets the DataContext.
 */
using LorlaLia.InfraStructure.Xaml;
using System.Windows;
using System.Windows.Controls;

namespace LorlaLia.InputItems.Plugins.Panel
{
    /// <summary>
    /// Interaction logic for GroovingInputPromptView.xaml
    /// </summary>
    public partial class GroovingInputPromptView : WindowBase
    {
        public GroovingInputPromptView()
        {
            InitializeComponent();
        }
    }
}
