/*
 * Loads the application's working data at startup. It sets the resource culture from the saved
 * language, then runs a fixed list of steps for data-entry language, edging, sheet and hardware
 * materials, customers and autocomplete items, and finally raises the recent-files notification.
 * Each step is paired with the message shown if it throws, and each runs in its own guarded call,
 * so one failure does not stop the rest. Library items are kept in a second list that only
 * FinalizeStartUpSettings runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;

using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Services
{
    public class StartupService : IStartupService
    {
        private readonly ITryDoIfErrorDisplayMessageService _tryDoIfErrorDisplayMessageService;
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly IHardwareMaterialRepository _hardwareMaterialRepository;
        private readonly ISheetMaterialRepository _sheetMaterialRepository;
        private readonly ILibraryItems _libraryItems;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly IEdgingMaterialRepository _edgingMaterialRepository;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Each entry pairs a step with the error text shown if it throws, and entries run in list
        /// order.
        /// </summary>
        private readonly List<Tuple<Action, Func<string>>> _actions;
        private readonly List<Tuple<Action, Func<string>>> _actionsAfterWindowLoads;
        private readonly ILibraryRepositoryReader _libraryRepositoryReader;
        private readonly ICustomers _customers;
        private readonly ICustomerRepository _customerRepository;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;
        private readonly IMaterialsTracker _materialsTracker;
        private readonly IIndustryTypesTracker _industryTypesTracker;
        private readonly ISizeOfBusinessTracker _sizeOfBusinessTracker;

        public StartupService(ITryDoIfErrorDisplayMessageService tryDoIfErrorDisplayMessageService, IMaterials<IEdgingMaterial> edgingMaterials,
                              IMaterials<ISheetMaterial> sheetMaterials, IMaterials<IHardwareMaterial> hardwareMaterials,
                              IHardwareMaterialRepository hardwareMaterialRepository, IEdgingMaterialRepository edgingMaterialRepository,
                              ISheetMaterialRepository sheetMaterialRepository, ISettingsLocalization settingsLocalization,
                              IAutoCompleteItems autoCompleteItems, IEventAggregator eventAggregator, ILibraryItems libraryItems,
                              ILibraryRepositoryReader libraryRepositoryReader, ICustomers customers, ICustomerRepository customerRepository,
                              ILorlaLiaAnalytics lorlaLiaAnalytics, IMaterialsTracker materialsTracker, IIndustryTypesTracker industryTypesTracker,
                              ISizeOfBusinessTracker sizeOfBusinessTracker)
        {
            _customerRepository = customerRepository;
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _materialsTracker = materialsTracker;
            _industryTypesTracker = industryTypesTracker;
            _sizeOfBusinessTracker = sizeOfBusinessTracker;
            _libraryRepositoryReader = libraryRepositoryReader;
            _libraryItems = libraryItems;
            _eventAggregator = eventAggregator;
            _tryDoIfErrorDisplayMessageService = tryDoIfErrorDisplayMessageService;
            _edgingMaterials = edgingMaterials;
            _sheetMaterials = sheetMaterials;
            _hardwareMaterials = hardwareMaterials;
            _hardwareMaterialRepository = hardwareMaterialRepository;
            _edgingMaterialRepository = edgingMaterialRepository;
            _sheetMaterialRepository = sheetMaterialRepository;
            _settingsLocalization = settingsLocalization;
            _customers = customers;

            _actions = new List<Tuple<Action, Func<string>>>();
            // The error texts are read from the resources when a step runs, so they use the
            // resource culture in effect at that time.
            _actions.Add(new Tuple<Action, Func<string>>(SetLanguageForDataEntry, () => Languages.Properties.Resources.ErrorRetrievingRegionalSettings));
            _actions.Add(new Tuple<Action, Func<string>>(LoadEdgingMaterial, () => Languages.Properties.Resources.ErrorLoadingEdging));
            _actions.Add(new Tuple<Action, Func<string>>(LoadSheetMaterial, () => Languages.Properties.Resources.ErrorLoadingSheets));
            _actions.Add(new Tuple<Action, Func<string>>(LoadHardwareMaterial, () => Languages.Properties.Resources.ErrorLoading));
            _actions.Add(new Tuple<Action, Func<string>>(LoadCustomers, () => Languages.Properties.Resources.ErrorLoading));
            _actions.Add(new Tuple<Action, Func<string>>(autoCompleteItems.Load, () => Languages.Properties.Resources.ErrorLoadingAutoCompleteItems));
            // Publishing has no message of its own, so a failure here shows only the separator
            // line and the exception text.
            _actions.Add(new Tuple<Action, Func<string>>(PublishNotifyRecentFilesChangedEvent, () => string.Empty));

            _actionsAfterWindowLoads = new List<Tuple<Action, Func<string>>>();
            _actionsAfterWindowLoads.Add(new Tuple<Action, Func<string>>(LoadLibraryItems, () => Languages.Properties.Resources.ErrorLoadingLibraryItems));
        }

        /// <summary>
        /// Reads all items from the library repository and hands them to the shared library
        /// collection in one insert.
        /// </summary>
        private void LoadLibraryItems()
        {
            var libraryItems = _libraryRepositoryReader.Load();
            _libraryItems.InsertItems(libraryItems);
        }
        /// <summary>
        /// Passes the shared customer collection to the repository's LoadCustomers; the three
        /// material loaders below follow the same pattern with their own collection and repository.
        /// </summary>
        private void LoadCustomers()
        {
            _customerRepository.LoadCustomers(_customers);
        }

        private void LoadSheetMaterial()
        {
            _sheetMaterialRepository.LoadMaterials(_sheetMaterials);
        }

        private void LoadHardwareMaterial()
        {
            _hardwareMaterialRepository.LoadMaterials(_hardwareMaterials);
        }

        private void LoadEdgingMaterial()
        {
            _edgingMaterialRepository.LoadMaterials(_edgingMaterials);
        }

        /// <summary>
        /// Sets the culture used for localized resource strings from the saved language and reports
        /// it as a Startup analytics event; an invalid language name makes the CultureInfo
        /// constructor throw before tracking.
        /// </summary>
        private void LoadRegionalSettings()
        {
            Languages.Properties.Resources.Culture = new CultureInfo(_settingsLocalization.Language);
            _lorlaLiaAnalytics.TrackEvent("Startup", Languages.Properties.Resources.Culture.Name);
        }

        private void PublishNotifyRecentFilesChangedEvent()
        {
            _eventAggregator.GetEvent<NotifyRecentFilesChanged>().Publish(null);
        }

        private void SetLanguageForDataEntry()
        {
            // Overrides the default Language of every FrameworkElement with the current culture's
            // IETF tag, so WPF formats and parses bound numbers and dates in that culture rather
            // than its en-US default. It uses CultureInfo.CurrentCulture, not the saved language
            // setting.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        public void StartUpSettings()
        {
            // LoadRegionalSettings runs first and alone, so the resource culture is set before the
            // other steps. It uses the message-only variant, while the listed steps also show the
            // exception text.
            _tryDoIfErrorDisplayMessageService.TryDoSomethingIfErrorShowMessage(LoadRegionalSettings, Languages.Properties.Resources.ErrorRetrievingRegionalSettings);
            _actions.ForEach(action => _tryDoIfErrorDisplayMessageService.TryDoSomethingIfErrorShowMessageWithException(action.Item1, action.Item2()));
            // The trackers run after all loading and outside any guard, so an exception from them
            // reaches the caller.
            _materialsTracker.Track();
            _sizeOfBusinessTracker.Track();
            _industryTypesTracker.Track();
        }

        public void FinalizeStartUpSettings()
        {
            // Uses the same per-step guard as StartUpSettings, so a library load failure is
            // reported and swallowed.
            _actionsAfterWindowLoads.ForEach(action => _tryDoIfErrorDisplayMessageService.TryDoSomethingIfErrorShowMessageWithException(action.Item1, action.Item2()));
        }
    }
}
