/*
 * Builds the library side bar of the input items tab from the shared library, job and services.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Library;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.InputItems;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.InputItems
{
    public class LibraryItemsViewModelFactory
    {
        private readonly ISettingsDisplay _settingsDisplay;
        private readonly ILibraryItems _libraryItems;
        private readonly IJob _job;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILibraryItemFactory _libraryItemFactory;
        private readonly IInputItemAdd _inputItemAdd;
        private readonly IDefaultInputItemAdder _defaultInputItemAdder;
        private readonly LibraryManagerViewModelFactory _libraryManagerViewModelFactory;
        private readonly InputItemEditSelectorFactory _inputItemEditSelectorFactory;

        public LibraryItemsViewModelFactory(ISettingsDisplay settingsDisplay, ILibraryItems libraryItems, IJob job, IEventAggregator eventAggregator,
            ILorlaLiaEnvironment lorlaLiaEnvironment, ILibraryItemFactory libraryItemFactory, IInputItemAdd inputItemAdd,
            IDefaultInputItemAdder defaultInputItemAdder, LibraryManagerViewModelFactory libraryManagerViewModelFactory,
            InputItemEditSelectorFactory inputItemEditSelectorFactory)
        {
            _settingsDisplay = settingsDisplay;
            _libraryItems = libraryItems;
            _job = job;
            _eventAggregator = eventAggregator;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _libraryItemFactory = libraryItemFactory;
            _inputItemAdd = inputItemAdd;
            _defaultInputItemAdder = defaultInputItemAdder;
            _libraryManagerViewModelFactory = libraryManagerViewModelFactory;
            _inputItemEditSelectorFactory = inputItemEditSelectorFactory;
        }

        public LibraryItemsViewModel Create()
        {
            return new LibraryItemsViewModel(_settingsDisplay, _libraryItems, _job, _eventAggregator, _lorlaLiaEnvironment,
                _libraryItemFactory, _inputItemAdd, _defaultInputItemAdder, _libraryManagerViewModelFactory, _inputItemEditSelectorFactory);
        }
    }
}
