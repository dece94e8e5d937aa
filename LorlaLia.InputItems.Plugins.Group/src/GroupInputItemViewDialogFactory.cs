using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.InputItems.Plugins.Group
{
    /// <summary>
    /// Shows the group window modally for the given view model; the caller reads the outcome from
    /// the view model's IsSaved.
    /// </summary>
    public class GroupInputItemViewDialogFactory
    {
        public void CreateViewDialog(GroupInputItem item, GroupInputItemViewModel viewModel)
        {
            var view = new GroupInputItemView { DataContext = viewModel };
            view.ShowDialogModal();
        }
    }
}
