/*
 * Serializes every user settings group into one XML tree and writes it over the application
 * settings file. Save asks each injected group converter for its elements in a fixed sequence and
 * passes the combined list to the data cleaner. It then wraps the list under a root and an items
 * element, opens the file path supplied by the environment and saves. The converters share no
 * state with each other, and the writer only concatenates their output, so the order of the
 * AddRange calls is the order of the nodes in the file. Errors thrown while the file is being
 * written go to the exception handler and then to the caller of Save; other errors reach the
 * caller directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Xml;
using LorlaLia.Settings.Xml;
using System.Xml.Linq;

namespace LorlaLia.Settings
{
    public class SettingsRepositoryWriter : ISettingsRepositoryWriter
    {
        /// <summary>
        /// Each group converter below supplies the elements for one settings area through
        /// CreateElements; the writer never inspects what they return.
        /// </summary>
        private readonly ISettingsCsvToXElement _settingsCsvToXElement;
        private readonly ISettingsTaxWrapperToXElement _settingsTaxWrapperToXElement;
        /// <summary>
        /// The field uses the general ISettingsWrapperToXElement type while the constructor takes
        /// ISettingsDeliveryWrapperToXElement; only CreateElements is called on it, so the wider
        /// type is enough.
        /// </summary>
        private readonly ISettingsWrapperToXElement _settingsDeliveryWrapperToXElement;
        private readonly ISettingsOptimizerWrapperToXElement _settingsOptimizerWrapperToXElement;
        private readonly ISettingsOptimizationRenderSettingsWrapperToXElement _settingsOptimizationRenderSettingsWrapperToXElement;
        private readonly ISettingsExportDiagramWrapperToXElement _settingsExportDiagramWrapperToXElement;
        private readonly ISettingsJobDefaultsToXElement _settingsJobDefaultsToXElement;
        private readonly ISettingsJobClientWrapperToXElement _settingsJobClientWrapperToXElement;
        private readonly ISettingsLocalizationWrapperToXElement _settingsLocalizationWrapperToXElement;
        private readonly ISettingsInputItemPanelToXElement _settingsInputItemPanelToXElement;
        private readonly ISettingsDisplayToXElement _settingsDisplayToXElement;
        private readonly ISettingsMiscToXElement _settingsMiscToXElement;
        private readonly IDirectoryServices _directoryServices;
        private readonly ISettingsBatchPrintToXElement _settingsBatchPrintToXElement;
        private readonly ISettingsCompanyWrapperToXElement _settingsCompanyWrapperToXElement;
        private readonly ISettingsInputItemsToXElement _settingsInputItemsToXElement;
        private readonly ISettingsLastRememberedPathToXElement _settingsLastRememberedPathToXElement;
        /// <summary>
        /// Supplies ApplicationSettingsPath, the single file that every Save overwrites.
        /// </summary>
        private readonly LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment _environment;
        private readonly ISettingsUserWrapperToXElement _settingsUserWrapperToXElement;
        /// <summary>
        /// Receives the full element list after all groups have contributed, so whatever it does
        /// applies across every group at once.
        /// </summary>
        private readonly IXmlDataCleaner _dataXmlCleaner;
        private readonly ISettingsSummaryWrapperToXElement _settingsSummaryWrapperToXElement;
        /// <summary>
        /// Used both to split the directory from the settings path and to open the output stream.
        /// </summary>
        private readonly ILorlaLiaFileSystem _fileBase;
        private readonly IExceptionHandler _exceptionHandler;
        private readonly ISettingsIndustryTypeWrapperToXElement _settingsIndustryTypeWrapperToXElement;
        private readonly ISettingsCompanyLogoWrapperToXElement _settingsCompanyLogoWrapperToXElement;
        private readonly ISettingsTermsAndConditionsWrapperToXElement _settingsTermsAndConditionsWrapperToXElement;
        private readonly ISettingsLabelWrapperToXElement _settingsLabelWrapperToXElement;

        /// <summary>
        /// Collaborators are stored as given with no null checks; a null one only shows up as a
        /// NullReferenceException when Save reaches it.
        /// </summary>
        public SettingsRepositoryWriter(
            ISettingsInputItemsToXElement settingsInputItemsToXElement,
            ISettingsCsvToXElement settingsCsvToXElement,
            ISettingsTaxWrapperToXElement settingsTaxWrapperToXElement,
            ISettingsDeliveryWrapperToXElement settingsDeliveryWrapperToXElement,
            ISettingsOptimizerWrapperToXElement settingsOptimizerWrapperToXElement,
            ISettingsOptimizationRenderSettingsWrapperToXElement settingsOptimizationRenderSettingsWrapperToXElement,
            ISettingsExportDiagramWrapperToXElement settingsExportDiagramWrapperToXElement,
            ISettingsJobDefaultsToXElement settingsJobDefaultsToXElement,
            ISettingsJobClientWrapperToXElement settingsJobClientWrapperToXElement,
            ISettingsLocalizationWrapperToXElement settingsLocalizationWrapperToXElement,
            ISettingsInputItemPanelToXElement settingsInputItemPanelToXElement,
            ISettingsDisplayToXElement settingsDisplayToXElement,
            ISettingsMiscToXElement settingsMiscToXElement,
            IDirectoryServices directoryServices,
            ISettingsBatchPrintToXElement settingsBatchPrintToXElement,
            ISettingsCompanyWrapperToXElement settingsCompanyWrapper,
            ISettingsLastRememberedPathToXElement settingsLastRememberedPathToXElement,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ISettingsUserWrapperToXElement settingsUserWrapperToXElement,
            IXmlDataCleaner xmlDataCleaner,
            ISettingsSummaryWrapperToXElement settingsSummaryWrapperToXElement,
            ILorlaLiaFileSystem lorlaLiaFileSystem,
            IExceptionHandler exceptionHandler,
            ISettingsIndustryTypeWrapperToXElement settingsIndustryTypeWrapperToXElement, 
            ISettingsCompanyLogoWrapperToXElement settingsCompanyLogoWrapperToXElement,
            ISettingsTermsAndConditionsWrapperToXElement settingsTermsAndConditionsWrapperToXElement,
            ISettingsLabelWrapperToXElement settingsLabelWrapperToXElement)
        {
            _settingsSummaryWrapperToXElement = settingsSummaryWrapperToXElement;
            _fileBase = lorlaLiaFileSystem;
            _exceptionHandler = exceptionHandler;
            _settingsIndustryTypeWrapperToXElement = settingsIndustryTypeWrapperToXElement;
            _settingsCompanyLogoWrapperToXElement = settingsCompanyLogoWrapperToXElement;
            _settingsTermsAndConditionsWrapperToXElement = settingsTermsAndConditionsWrapperToXElement;
            _settingsLabelWrapperToXElement = settingsLabelWrapperToXElement;
            _dataXmlCleaner = xmlDataCleaner;
            _settingsCsvToXElement = settingsCsvToXElement;
            _settingsTaxWrapperToXElement = settingsTaxWrapperToXElement;
            _settingsDeliveryWrapperToXElement = settingsDeliveryWrapperToXElement;
            _settingsOptimizerWrapperToXElement = settingsOptimizerWrapperToXElement;
            _settingsOptimizationRenderSettingsWrapperToXElement = settingsOptimizationRenderSettingsWrapperToXElement;
            _settingsExportDiagramWrapperToXElement = settingsExportDiagramWrapperToXElement;
            _settingsJobDefaultsToXElement = settingsJobDefaultsToXElement;
            _settingsJobClientWrapperToXElement = settingsJobClientWrapperToXElement;
            _settingsLocalizationWrapperToXElement = settingsLocalizationWrapperToXElement;
            _settingsInputItemPanelToXElement = settingsInputItemPanelToXElement;
            _settingsDisplayToXElement = settingsDisplayToXElement;
            _settingsMiscToXElement = settingsMiscToXElement;
            _directoryServices = directoryServices;
            _settingsBatchPrintToXElement = settingsBatchPrintToXElement;
            _settingsInputItemsToXElement = settingsInputItemsToXElement;
            _settingsCompanyWrapperToXElement = settingsCompanyWrapper;
            _settingsLastRememberedPathToXElement = settingsLastRememberedPathToXElement;
            _environment = lorlaLiaEnvironment;
            _settingsUserWrapperToXElement = settingsUserWrapperToXElement;
        }

        /// <summary>
        /// Builds the whole document on every call, so each save reflects the current in-memory
        /// state of all groups and nothing is written partially or incrementally. The tree is one
        /// root element named by SettingsRepositoryKeys.SettingsKey. It holds a single ItemsKey
        /// element whose children are the flattened group nodes.
        /// </summary>
        public void Save()
        {
            var rootSettings = new XElement(SettingsRepositoryKeys.SettingsKey);
            var items = CreateConfigurationNodes();
            rootSettings.Add(new XElement(SettingsRepositoryKeys.ItemsKey, items));
            TrySaveMainSettingsFile(rootSettings);
        }

        /// <summary>
        /// The sequence here fixes the node order in the file. A converter returning no elements
        /// adds nothing, and AddRange throws ArgumentNullException if one returns null.
        /// </summary>
        private List<XElement> CreateConfigurationNodes()
        {
            var elements = new List<XElement>();
            elements.AddRange(_settingsInputItemsToXElement.CreateElements());
            elements.AddRange(_settingsInputItemPanelToXElement.CreateElements());
            elements.AddRange(_settingsMiscToXElement.CreateElements());
            elements.AddRange(_settingsDisplayToXElement.CreateElements());
            elements.AddRange(_settingsLocalizationWrapperToXElement.CreateElements());
            elements.AddRange(_settingsJobClientWrapperToXElement.CreateElements());
            elements.AddRange(_settingsJobDefaultsToXElement.CreateElements());
            elements.AddRange(_settingsCsvToXElement.CreateElements());
            elements.AddRange(_settingsExportDiagramWrapperToXElement.CreateElements());
            elements.AddRange(_settingsOptimizerWrapperToXElement.CreateElements());
            elements.AddRange(_settingsOptimizationRenderSettingsWrapperToXElement.CreateElements());
            elements.AddRange(_settingsTaxWrapperToXElement.CreateElements());
            elements.AddRange(_settingsDeliveryWrapperToXElement.CreateElements());
            elements.AddRange(_settingsBatchPrintToXElement.CreateElements());
            elements.AddRange(_settingsCompanyWrapperToXElement.CreateElements());
            elements.AddRange(_settingsLastRememberedPathToXElement.CreateElements());
            elements.AddRange(_settingsUserWrapperToXElement.CreateElements());
            elements.AddRange(_settingsLabelWrapperToXElement.CreateElements());
            elements.AddRange(_settingsSummaryWrapperToXElement.CreateElements());
            elements.AddRange(_settingsIndustryTypeWrapperToXElement.CreateElements());
            elements.AddRange(_settingsCompanyLogoWrapperToXElement.CreateElements());
            elements.AddRange(_settingsTermsAndConditionsWrapperToXElement.CreateElements());

            // Clean runs on the same list that is returned, so any change it makes to that list is
            // what gets saved.
            _dataXmlCleaner.Clean(elements);
            return elements;
        }

        private void TrySaveMainSettingsFile(XElement root)
        {
            // The directory is derived from the configured file path and created if needed before
            // the stream opens, because opening a file inside a missing folder fails.
            var settingsPath = _fileBase.GetDirectoryName(_environment.ApplicationSettingsPath);
            _directoryServices.EnsureDirectoryExists(settingsPath);

            // The tree is serialised before the file opens, so a tree that cannot be written
            // leaves the previous settings in place and its error reaches the caller of Save.
            var settingsXml = new MemoryStream();
            root.Save(settingsXml);

            // FileMode.Create empties an existing file or makes a new one, so the previous
            // settings are gone as soon as the stream opens. FileShare.ReadWrite lets other
            // handles read or write the file meanwhile. Failures while opening the stream happen
            // outside the try and propagate to the caller of Save.
            using (var fileStream = _fileBase.GetFileStream(_environment.ApplicationSettingsPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                try
                {
                    settingsXml.WriteTo(fileStream);
                }
                catch (Exception ex)
                {
                    // A failure while writing is reported and passed on, so Save does not return
                    // normally; the file then holds only what was written before the failure,
                    // possibly nothing.
                    _exceptionHandler.HandleWithTracing(ex);
                    throw;
                }
            }
        }
    }
}
