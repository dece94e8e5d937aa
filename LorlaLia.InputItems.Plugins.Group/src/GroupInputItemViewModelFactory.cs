using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Group {
    /// <summary>
    /// Factory class for a <see cref="GroupInputItemViewModel"/>
    /// </summary>
    public class GroupInputItemViewModelFactory
    {
        private readonly IJobInputItemFactory _jobInputItemFactory;
        private readonly IAutoCompleteItems _autoCompleteItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupInputItemViewModelFactory"/> class
        /// </summary>
        /// <param name="jobInputItemFactory"></param>
        /// <param name="autoCompleteItems">Supplies the name suggestions for the view.</param>
        public GroupInputItemViewModelFactory( IJobInputItemFactory jobInputItemFactory, IAutoCompleteItems autoCompleteItems ) {
            _jobInputItemFactory = jobInputItemFactory;
            _autoCompleteItems = autoCompleteItems;
        }

        /// <summary>
        /// Create a item view model object
        /// </summary>
        /// <returns></returns>
        public GroupInputItemViewModel CreateJobItemViewModel(GroupInputItem item) {
            // The item is copied before wrapping, so the view model never edits the caller's
            // instance; the cast assumes CopyExisting returns a GroupInputItem.
            return new GroupInputItemViewModel(((GroupInputItem) _jobInputItemFactory.CopyExisting(item)), _autoCompleteItems);
        }

        /// <summary>
        /// Creates a item view model with a associated dialog.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public GroupInputItemViewModel CreateJobItemViewDialog(GroupInputItem item) {
            // Same copy rule as CreateJobItemViewModel; the caller's item is changed only if it
            // copies values back after a save.
            var generatedGroupInputItemViewModel = new GroupInputItemViewModel(((GroupInputItem) _jobInputItemFactory.CopyExisting(item)), _autoCompleteItems);
            var generatedGroupInputItemView = new GroupInputItemView {
                DataContext = generatedGroupInputItemViewModel
            };
            // Blocks until Save or Cancel sets CloseWindow; the caller then checks IsSaved on the
            // returned view model.
            generatedGroupInputItemView.ShowDialogModal();
            return generatedGroupInputItemViewModel;
        }
    }
}
