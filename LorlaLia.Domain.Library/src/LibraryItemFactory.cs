/*
 * Adds, updates and deletes library entries, and keeps the in-memory collection, the repository
 * writer and LibraryItemsChanged subscribers in step. Adding first checks the item limit. It then
 * works on a copy whose name is made unique and whose quantity is set to one. The user confirms or
 * changes the name and notes in a dialog before the copy is inserted. Updates go through the same
 * name-clash dialog, which repeats until the user cancels or saves a name that no entry uses. Each
 * change reaches both the collection and the repository before the event is published with a null
 * payload.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Guid.Interfaces;
using LorlaLia.InputItems.Interfaces;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class LibraryItemFactory : ILibraryItemFactory
    {
        #region Private Fields

        private readonly ILibraryItems _libraryItems;
        private readonly ILibraryRepositoryWriter _libraryRepositoryWriter;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILibraryLimitReachedDialogFactory _dialogFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IUniqueLibraryItemNameGenerator<IDisplayItem> _uniqueMaterialNameGenerator;
        private readonly ILorlaLiaGuid _lorlaLiaGuid;

        #endregion Private Fields

        #region Public Constructors

        public LibraryItemFactory(ILibraryItems libraryItems, ILibraryRepositoryWriter libraryRepositoryWriter, ILorlaLiaEnvironment lorlaLiaEnvironment, ILibraryLimitReachedDialogFactory libraryLimitReachedDialogFactory, IEventAggregator eventAggregator, IUniqueLibraryItemNameGenerator<IDisplayItem> uniqueMaterialNameGenerator, ILorlaLiaGuid lorlaLiaGuid)
        {
            _dialogFactory = libraryLimitReachedDialogFactory;
            _eventAggregator = eventAggregator;
            _libraryItems = libraryItems;
            _libraryRepositoryWriter = libraryRepositoryWriter;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _uniqueMaterialNameGenerator = uniqueMaterialNameGenerator;
            _lorlaLiaGuid = lorlaLiaGuid;
        }

        #endregion Public Constructors

        #region Private Properties

        /// <summary>
        /// The business edition is never limited. Otherwise only entries that are not add-item
        /// prompts are counted; for example, eight real items plus two prompts reach the limit, but
        /// seven real items do not.
        /// </summary>
        bool LibraryLimitReached
        {
            get
            {
                if (_lorlaLiaEnvironment.IsBusinessEditionActive)
                    return false;
                return (_libraryItems.Count(item => item.IsAddItemPrompt == false) >= 8);
            }
        }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Returns null when the limit is reached or the user cancels the dialog; otherwise returns
        /// the inserted copy, not the item passed in.
        /// </summary>
        public ILibraryItem AddToLibrary(ILibraryItem item)
        {
            if (ShowLimitMessageIfReached())
                return null;
            var itemForUpdate = Copy(item);
            itemForUpdate.DisplayItem.Name = _uniqueMaterialNameGenerator.GenerateUniqueName(itemForUpdate.DisplayItem.Name, _libraryItems.Select(libraryItem => libraryItem.DisplayItem));
            itemForUpdate.DisplayItem.Quantity = 1;
            // The ignorable name is empty, so the dialog opens for any non-empty name, even though
            // the name was just made unique.
            var result = ShowAlreadyExistsDialog(itemForUpdate, "");
            if (!result)
                return null;
            InsertToLibrary(itemForUpdate);
            return itemForUpdate;
        }

        /// <summary>
        /// Returns true without a dialog when the name equals ignorableName, which lets an edit
        /// keep its own name. Otherwise it returns false on cancel, or true after copying the
        /// dialog's name and notes onto the item.
        /// </summary>
        bool ShowAlreadyExistsDialog(ILibraryItem item, string ignorableName)
        {
            if (item.DisplayItem.Name == ignorableName)
                return true;

            var result = ShowNameAlreadyExistsDialog(item.DisplayItem.Name, false, item.DisplayItem.Notes);
            if (!result.IsSaved)
                return false;
            item.DisplayItem.Name = result.Name;
            item.DisplayItem.Notes = result.Notes;
            return true;
        }

        /// <summary>
        /// Removes the items from the repository before the in-memory collection, then tells
        /// subscribers.
        /// </summary>
        public void DeleteLibraryItems(IEnumerable<ILibraryItem> items)
        {
            _libraryRepositoryWriter.RemoveItems(items);
            _libraryItems.Delete(items);
            _eventAggregator.GetEvent<LibraryItemsChanged>().Publish(null);
        }

        public void UpdateLibraryItem(ILibraryItem item, ILibraryItem original)
        {
            // The dialog opens only when the new name belongs to an existing entry. An unchanged
            // name still passes, because ShowAlreadyExistsDialog treats the original name as
            // ignorable.
            if (ExistingItemByName(item.DisplayItem.Name))
                if (!ShowAlreadyExistsDialog(item, original.DisplayItem.Name))
                    return;
            _libraryItems.UpdateItem(item);
            _libraryRepositoryWriter.Update(item, original);
            _eventAggregator.GetEvent<LibraryItemsChanged>().Publish(null);
        }

        /// <summary>
        /// Unlike UpdateLibraryItem, this calls ShowAlreadyExistsDialog whatever the name, so the
        /// dialog opens whenever the name differs from the original's. It stores a copy with
        /// quantity one, and publish false skips the change event.
        /// </summary>
        public void UpdateByName(ILibraryItem item, ILibraryItem original, bool publish )
        {
            if (!ShowAlreadyExistsDialog(item, original.DisplayItem.Name))
                return;

            var itemForUpdate = Copy(item);
            itemForUpdate.DisplayItem.Quantity = 1;
            _libraryItems.UpdateByName(itemForUpdate);
            _libraryRepositoryWriter.Update(itemForUpdate, original);
            if ( publish )
                _eventAggregator.GetEvent<LibraryItemsChanged>().Publish(null);
        }

        public void UpdateByName(ILibraryItem item, ILibraryItem original)
        {
            UpdateByName(item, original, true);
        }

        /// <summary>
        /// The copy keeps the source's UID, unlike Create(item), which assigns a new one.
        /// </summary>
        public ILibraryItem Copy(ILibraryItem item)
        {
            return Create(item.DisplayItem.Copy(), item.UID);
        }

        public void Clear()
        {
            // Empties only the in-memory collection; the repository is not touched and no event is
            // published.
            _libraryItems.Clear();
        }

        public ILibraryItem Create(IDisplayItem item, string uid)
        {
            return new LibraryItem { UID = uid, DisplayItem = item };
        }

        public ILibraryItem Create(IDisplayItem item)
        {
            // Each new entry gets a fresh GUID string as its UID.
            return Create(item, _lorlaLiaGuid.NewGuid().ToString());
        }

        public ILibraryItem GetLibraryItemByName(string name)
        {
            // Returns the first entry with that exact name, or null if none matches.
            return _libraryItems.FirstOrDefault(item => item.DisplayItem.Name == name);
        }

        #endregion Public Methods

        #region Private Methods

        void InsertToLibrary(ILibraryItem item)
        {
            _libraryItems.InsertItems(new List<ILibraryItem> { item });
            _libraryRepositoryWriter.Save(item);
            _eventAggregator.GetEvent<LibraryItemsChanged>().Publish(null);
        }

        /// <summary>
        /// Recurses with prefix true for as long as the user saves a name that another entry
        /// already has, and carries the typed notes forward. Cancelling ends the loop; for example,
        /// saving the existing name "Oak" reopens the dialog on "Oak".
        /// </summary>
        AddToLibraryAlreadyExistsViewModel ShowNameAlreadyExistsDialog(string name, bool prefix, string noteString)
        {
            var dialog = new AddToLibraryAlreadyExistsView();
            var viewModel = new AddToLibraryAlreadyExistsViewModel(name, prefix, noteString);
            dialog.DataContext = viewModel;
            dialog.ShowDialogModal();
            if (ExistingItemByName(viewModel.Name) && viewModel.IsSaved)
            {
                return ShowNameAlreadyExistsDialog(viewModel.Name, true , viewModel.Notes );
            }
            return viewModel;
        }

        bool ShowLimitMessageIfReached()
        {
            // The limit is evaluated again for the return value, so the dialog is shown exactly
            // when true is returned.
            if (LibraryLimitReached)
            {
            _dialogFactory.ShowDialog();
            }
            return LibraryLimitReached;
        }

        bool ExistingItemByName(string name)
        {
            return _libraryItems.Any(libraryItem => libraryItem.DisplayItem.Name == name);
        }

        #endregion Private Methods
    }

}
