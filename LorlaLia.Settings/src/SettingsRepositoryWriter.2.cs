/*
 * Writes every application setting into one XML file at the application settings path. Save asks
 * each injected section converter for its elements in a fixed order and passes the combined list
 * to the data cleaner. It then nests the list under a settings section inside a root element and
 * hands that tree to the file writer. The writer ensures the file's parent directory exists,
 * serialises the tree into memory, then truncates or creates the file and copies the bytes across.
 * Write errors are logged quietly and rethrown. The fields are all readonly collaborators, so each
 * Save overwrites the file with a fresh snapshot of whatever the converters report at that moment.
 */
namespace LorlaLia.Settings
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Linq;
    using LorlaLia.FileSystem.Interfaces;
    using LorlaLia.Handlers;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Services.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Xml;
    using LorlaLia.Settings.Xml;

    #endregion

    public class SettingsRepositoryWriter : ISettingsRepositoryWriter
    {
        private readonly ISettingsCsvToXElement settingsCsvToXElement;
        private readonly ISettingsTaxWrapperToXElement settingsTaxWrapperToXElement;
        /// <summary>
        /// Typed as ISettingsWrapperToXElement although the constructor receives the delivery
        /// interface; only CreateElements is ever called through it.
        /// </summary>
        private readonly ISettingsWrapperToXElement settingsDeliveryWrapperToXElement;
        private readonly ISettingsOptimizerWrapperToXElement settingsOptimizerWrapperToXElement;
        private readonly ISettingsOptimizationRenderSettingsWrapperToXElement settingsOptimizationRenderSettingsWrapperToXElement;
        private readonly ISettingsExportDiagramWrapperToXElement settingsExportDiagramWrapperToXElement;
        private readonly ISettingsJobDefaultsToXElement settingsJobDefaultsToXElement;
        private readonly ISettingsJobClientWrapperToXElement settingsJobClientWrapperToXElement;
        private readonly ISettingsLocalizationWrapperToXElement settingsLocalizationWrapperToXElement;
        private readonly ISettingsInputItemPanelToXElement settingsInputItemPanelToXElement;
        private readonly ISettingsDisplayToXElement settingsDisplayToXElement;
        private readonly ISettingsMiscToXElement settingsMiscToXElement;
        private readonly IDirectoryServices directoryServices;
        private readonly ISettingsBatchPrintToXElement settingsBatchPrintToXElement;
        private readonly ISettingsInputItemsToXElement settingsInputItemsToXElement;
        private readonly ISettingsCompanyWrapperToXElement settingsCompanyWrapper;
        private readonly ISettingsLastRememberedPathToXElement settingsLastRememberedPathToXElement;
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        private readonly ISettingsUserWrapperToXElement settingsUserWrapperToXElement;
        /// <summary>
        /// Receives the combined element list before the list is placed under the settings section,
        /// so whatever it changes in that list or its elements is what gets saved.
        /// </summary>
        private readonly IXmlDataCleaner xmlDataCleaner;
        private readonly ISettingsSummaryWrapperToXElement settingsSummaryWrapperToXElement;
        private readonly ILorlaLiaFileSystem lorlaLiaFileSystem;
        /// <summary>
        /// Used only when copying the serialised bytes into the file fails.
        /// </summary>
        private readonly IExceptionHandler exceptionHandler;
        private readonly ISettingsIndustryTypeWrapperToXElement settingsIndustryTypeWrapperToXElement;
        private readonly ISettingsCompanyLogoWrapperToXElement settingsCompanyLogoWrapperToXElement;    

        /// <summary>
        /// Each parameter is stored as given, with no null check, so a missing collaborator shows
        /// up only when Save reaches the call that uses it. The assignment order does not follow
        /// the parameter order.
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
			ISettingsCompanyLogoWrapperToXElement settingsCompanyLogoWrapperToXElement)                        
        {
            this.settingsSummaryWrapperToXElement = settingsSummaryWrapperToXElement;
            this.lorlaLiaFileSystem = lorlaLiaFileSystem;
            this.exceptionHandler = exceptionHandler;
            this.settingsIndustryTypeWrapperToXElement = settingsIndustryTypeWrapperToXElement;
            this.settingsCompanyLogoWrapperToXElement = settingsCompanyLogoWrapperToXElement;
            this.xmlDataCleaner = xmlDataCleaner;
            this.settingsCsvToXElement = settingsCsvToXElement;
            this.settingsTaxWrapperToXElement = settingsTaxWrapperToXElement;
            this.settingsDeliveryWrapperToXElement = settingsDeliveryWrapperToXElement;
            this.settingsOptimizerWrapperToXElement = settingsOptimizerWrapperToXElement;
            this.settingsOptimizationRenderSettingsWrapperToXElement = settingsOptimizationRenderSettingsWrapperToXElement;
            this.settingsExportDiagramWrapperToXElement = settingsExportDiagramWrapperToXElement;
            this.settingsJobDefaultsToXElement = settingsJobDefaultsToXElement;
            this.settingsJobClientWrapperToXElement = settingsJobClientWrapperToXElement;
            this.settingsLocalizationWrapperToXElement = settingsLocalizationWrapperToXElement;
            this.settingsInputItemPanelToXElement = settingsInputItemPanelToXElement;
            this.settingsDisplayToXElement = settingsDisplayToXElement;
            this.settingsMiscToXElement = settingsMiscToXElement;
            this.directoryServices = directoryServices;
            this.settingsBatchPrintToXElement = settingsBatchPrintToXElement;
            this.settingsInputItemsToXElement = settingsInputItemsToXElement;
            this.settingsCompanyWrapper = settingsCompanyWrapper;
            this.settingsLastRememberedPathToXElement = settingsLastRememberedPathToXElement;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.settingsUserWrapperToXElement = settingsUserWrapperToXElement;
        }

        public void Save()
        {
            // The saved file has three levels: this root element, one settings section element
            // under it, and all section elements inside that section.
            var rootXmlElement = new XElement(XmlConstants.RootSettingsSectionName);

            var settingsElements = this.GetSettingsWrappersElement();

            // Passing the list as content adds each element in the list as a separate child of the
            // settings section, keeping the list's order.
            rootXmlElement.Add(new XElement(XmlConstants.SettingsSectionName, settingsElements));

            this.SaveXmlElementToFile(rootXmlElement);
        }
        
        /// <summary>
        /// Each converter is called once per Save, and the order of these calls is the order of the
        /// sections in the saved file. An exception thrown by any converter or by the cleaner stops
        /// Save before the settings file is opened, so the previous file stays as it was.
        /// </summary>
        private List<XElement> GetSettingsWrappersElement()
        {
            var settingsElements = new List<XElement>(); 
            
            settingsElements.AddRange(this.settingsInputItemsToXElement.CreateElements());
            settingsElements.AddRange(this.settingsInputItemPanelToXElement.CreateElements());
            settingsElements.AddRange(this.settingsMiscToXElement.CreateElements());
            settingsElements.AddRange(this.settingsDisplayToXElement.CreateElements());
            settingsElements.AddRange(this.settingsLocalizationWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsJobClientWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsJobDefaultsToXElement.CreateElements());
            settingsElements.AddRange(this.settingsCsvToXElement.CreateElements());
            settingsElements.AddRange(this.settingsExportDiagramWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsOptimizerWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsOptimizationRenderSettingsWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsTaxWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsDeliveryWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsBatchPrintToXElement.CreateElements());
            settingsElements.AddRange(this.settingsCompanyWrapper.CreateElements());
            settingsElements.AddRange(this.settingsLastRememberedPathToXElement.CreateElements());
            settingsElements.AddRange(this.settingsUserWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsSummaryWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsIndustryTypeWrapperToXElement.CreateElements());
            settingsElements.AddRange(this.settingsCompanyLogoWrapperToXElement.CreateElements());

            // Cleaning runs once, after every section has been gathered, so it sees all elements
            // together.
            this.xmlDataCleaner.Clean(settingsElements);

            return settingsElements;
        }
        
        private void SaveXmlElementToFile(XElement rootXmlElement)
        {
            // The parent directory is made sure of first, so the FileMode.Create open below can
            // create the file when none exists yet.
            var ensureDirectoryExists = this.directoryServices.EnsureFileParentDirectoryExists(this.lorlaLiaEnvironment.ApplicationSettingsPath);                        

            // Serialised before the file opens, so a tree that cannot be written leaves the
            // previous settings in place and its error reaches the caller.
            var settingsXml = new MemoryStream();
            // The whole document is written into the memory stream here; any error in turning the
            // tree into XML surfaces at this point.
            rootXmlElement.Save(settingsXml);

            // FileMode.Create replaces an existing file or creates a new one. FileShare.ReadWrite
            // lets other handles read or write the file while this one is open.
            using (var fileStreamWrite = this.lorlaLiaFileSystem.GetFileStream(
                this.lorlaLiaEnvironment.ApplicationSettingsPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                // Errors raised while writing the file are logged quietly here and passed on.
                // Failures in opening the stream or creating the directory are outside this try
                // and reach the caller.
                try
                {
                    // MemoryStream.WriteTo copies the entire buffer whatever its current position,
                    // so no rewind is needed after Save left the position at the end.
                    settingsXml.WriteTo(fileStreamWrite);
                }
                catch (Exception e)
                {
                    // If the write fails partway through, the file has already been truncated, so
                    // it may be left empty or partial; the caller learns of it.
                    this.exceptionHandler.HandleQuietly(e);
                    // A bare throw keeps the original stack trace, and the using block still
                    // disposes the file stream as the exception leaves.
                    throw;
                }
            }
        }
    }
}
