/*
 * Creates a HardwareItemView whose DataContext is the given view model, then shows it with
 * ShowDialogModal without passing an owner window.
 */
using System.Windows;
using LorlaLia.InfraStructure.Xaml;


namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareItemViewDialogFactory
    {
        public HardwareItemViewDialogFactory()
        {

        }


        public void CreateViewDialog(HardwareInputItem item,ViewModelBase viewModel)
        {
            var view = new HardwareItemView() { DataContext = viewModel };
            var results = view.ShowDialogModal();
        }
    }
}
