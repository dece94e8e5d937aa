/*
 * Builds the full list of library items. Each Load starts a fresh add-items set and fills it with
 * the input item types from the plugins. It turns every resulting prompt into a default library
 * item, then appends the items read from each LibraryPrompt*.xml file in the library folder.
 * Defaults therefore always come first, in DisplayIndex order, followed by file items in the order
 * the file system returns the files. If the library folder cannot be ensured, Load returns an
 * empty list, and every load reports its item count to analytics.
 */
using LorlaLia.InputItems.Interfaces;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class LibraryRepositoryReader : ILibraryRepositoryReader
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IXmlFileLibraryRepositoryReader _xmlFileLibraryRepositoryReader;
        private readonly IDirectoryServices _directoryServices;
        private readonly IAddItemsFactory _addItemsFactory;
        /// <summary>
        /// Only assigned in Load, so AddItemPrompts needs Load to have run before it is read.
        /// </summary>
        private IAddItems _addItems;
        private readonly ILibraryItemFactory _libraryItemFactory;
        private readonly List<IJobInputItemDetails> _itemList;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;
        private readonly ILorlaLiaFileSystem _lorlaLiaFileSystem;

        public LibraryRepositoryReader(IXmlFileLibraryRepositoryReader xmlFileLibraryRepositoryReader,
            ILorlaLiaEnvironment lorlaLiaEnvironment, IDirectoryServices directoryServices, IAddItemsFactory addItemsFactory,
            ILibraryItemFactory libraryItemFactory, IAvailableInputItemPlugins availableInputItemPlugins, ILorlaLiaAnalytics analytics,
            ILorlaLiaFileSystem lorlaliaFileSystem)
        {
            _itemList = availableInputItemPlugins.InputItemTypes;
            _libraryItemFactory = libraryItemFactory;

            _lorlaLiaAnalytics = analytics;
            _lorlaLiaFileSystem = lorlaliaFileSystem;

            _directoryServices = directoryServices;
            _addItemsFactory = addItemsFactory;
            _xmlFileLibraryRepositoryReader = xmlFileLibraryRepositoryReader;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public IEnumerable<ILibraryItem> Load()
        {
            // A new set per call keeps prompts from a previous load from being added twice.
            _addItems = _addItemsFactory.Create();
            var libraryItems = new List<ILibraryItem>();
            var isDirectoryAvailable = _directoryServices.EnsureDirectoryExists(_lorlaLiaEnvironment.ApplicationLibraryPath);
            if (isDirectoryAvailable)
            {
                AddItemsToAddItemsInterface();
                libraryItems = GetLibraryItemsFromPromptFiles();
            }
            // Tracked even when the folder is unavailable, in which case the count is 0.
            _lorlaLiaAnalytics.TrackEvent("LibraryRepository Load", libraryItems.Count);
            return libraryItems;
        }

        private List<ILibraryItem> GetLibraryItemsFromPromptFiles()
        {
            var libraryItemList = new List<ILibraryItem>();
            libraryItemList.AddRange(GetDefaultLibraryItemsIfNeeded());
            foreach (var filePath in _lorlaLiaFileSystem.GetFiles(_lorlaLiaEnvironment.ApplicationLibraryPath, "LibraryPrompt*.xml"))
            {
                // GetItems returns an enumerable, so a single file can contribute several items,
                // and all of them are appended.
                libraryItemList.AddRange(_xmlFileLibraryRepositoryReader.GetItems(filePath));
            }
            return libraryItemList;
        }

        private IEnumerable<ILibraryItem> GetDefaultLibraryItemsIfNeeded()
        {
            var libraryItemList = new List<ILibraryItem>();
            // One item is made per available prompt, unconditionally; each is created with null
            // arguments and then given its prompt.
            foreach (var prompt in AddItemPrompts)
            {
                var item = _libraryItemFactory.Create(null, null);
                item.SetAddItemPrompt(prompt);
                libraryItemList.Add(item);
            }
            return libraryItemList;
        }

        /// <summary>
        /// Sorted by DisplayIndex, ascending, every time it is read.
        /// </summary>
        public IEnumerable<IAddItemPrompt> AddItemPrompts => _addItems.AvailableItems.OrderBy(addItemPrompt => addItemPrompt.DisplayIndex);

        private void AddItemsToAddItemsInterface()
        {
            foreach (var itemType in _itemList)
            {
                _addItems.Add(itemType);
            }
        }
    }
}
