/*
 * Keeps the services it is given and builds a new LibraryManagerViewModel from them each time
 * Create is called. Each view model gets its own filter timer, filter text and selection, but all
 * of them share the same library item collection, prompt dialog and backup and restore services.
 * The view model constructor takes these arguments in a different order than this factory's
 * constructor, so Create passes them by position to match.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InputItems;

namespace LorlaLia.Domain.Library
{
    public class LibraryManagerViewModelFactory
    {
        private readonly IPromptDialog _promptDialog;
        private readonly ILibraryItems _libraryItems;
        private readonly ILibraryItemFactory _libraryItemFactory;
        private readonly InputItemEditSelectorFactory _inputItemEditSelectorFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILibraryBackupService _backupService;

        private readonly ILibraryRestoreService _libraryRestoreService;
        
        public LibraryManagerViewModelFactory(IPromptDialog promptDialog, 
              ILibraryItems libraryItems,
            InputItemEditSelectorFactory inputItemEditSelectorFactory,
            ILibraryItemFactory libraryItemFactory, ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILibraryBackupService backupService, ILibraryRestoreService libraryRestoreService)
        {
            _backupService = backupService;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _promptDialog = promptDialog;
            _libraryItems = libraryItems;
            _inputItemEditSelectorFactory = inputItemEditSelectorFactory;
            _libraryItemFactory = libraryItemFactory;
            _libraryRestoreService = libraryRestoreService;
        }

        /// <summary>
        /// Every call returns a separate instance that runs its initial filter while it is being
        /// built.
        /// </summary>
        public LibraryManagerViewModel Create()
        {
            return new LibraryManagerViewModel(
                _libraryItems, 
                _promptDialog, 
                _libraryItemFactory, 
                _inputItemEditSelectorFactory,
            _lorlaLiaEnvironment,
            _backupService, _libraryRestoreService);
        }
    }
}
