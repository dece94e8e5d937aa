/*
 * The input items tab. WPF cannot bind a list's multiple selection, so the selections of the parts
 * list and of the library list are handed to their view models here.
 */
using System.Linq;
using System.Windows.Controls;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public partial class TabJobInputItemsView
    {
        public TabJobInputItemsView()
        {
            InitializeComponent();
        }

        private void OnInputItemsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as TabJobInputItemsViewModel;
            if (viewModel != null)
                viewModel.SelectedItems = inputItemsList.SelectedItems.Cast<IDisplayItem>().ToList();
        }

        private void OnLibraryItemsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = libraryItemsList.DataContext as LibraryItemsViewModel;
            if (viewModel == null)
                return;
            viewModel.SelectedLibraryItems.Clear();
            foreach (var item in libraryItemsList.SelectedItems.Cast<ILibraryItem>())
                viewModel.SelectedLibraryItems.Add(item);
            viewModel.SelectedLibraryItem = libraryItemsList.SelectedItem as ILibraryItem;
        }
    }
}
