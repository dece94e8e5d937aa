/*
 * Collects every service an item-entry plugin depends on into one object, so a plugin receives a
 * single injected argument instead of thirty-odd separate ones. All the work happens in the
 * constructor: each argument is copied into a public read-only property, and the one side effect
 * is handing the injected job to the job factory. After construction nothing in this class
 * changes, so every consumer sharing an instance sees the same service objects for its whole
 * lifetime. The job factory is used only during construction and is not kept or exposed.
 */
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.InputItems.Annotations;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Dialog.Interfaces;

namespace LorlaLia.InputItems
{
    /// <summary>
    /// The attribute marks the type as created by the container rather than called directly; it
    /// does not change runtime behaviour.
    /// </summary>
    [UsedImplicitly]
    public class InputItemDetails : IInputItemDetails
    {
        /// <summary>
        /// The parameter order does not matter to the body, since each argument goes to its own
        /// property. No argument is checked for null, so a missing service is stored as null and
        /// only fails later, when a plugin uses that property.
        /// </summary>
        public InputItemDetails(
        IBasicApplicationInfrastructure basicApplicationInfrastructure,
        IMaterialsGroup materialsGroup,
        IMeasurementGroup measurementGroup,
        IMaterialsSelectorViewDialogFactories materialsSelectorViewDialogFactories,
        IMaterialsGroupFactory materialsGroupFactory,
        IGeneratedItemFactories generatedItemFactories,
        IJob job,
        IGeneralSettingsViewDialogFactory generalSettingsViewDialogFactory,
        IConvertMeasurementToText convertMeasurementToText,
        IGeneratedItemsFactory generatedItemsFactory,
        IReportColumns reportColumns,
        ISettingsCsv settingsCsv,
        IMissingEdgingMaterialsIdentifier missingEdgingMaterialsIdentifier,
        IMissingSheetMaterialsIdentifier missingSheetMaterialsIdentifier,
        IMissingHardwareMaterialsIdentifier missingHardwareMaterialsIdentifier,
        IConvertTextToMeasurement convertTextToMeasurement,
        IEdgingMaterialsWithNoneFactory edgingMaterialsWithNoneFactory,
        ISettingsMiscWrapper settingsMiscWrapper,
        IInputItemPanelSettings inputItemPanelSettings,
        IXmlGenerator xmlGenerator,
        IAutoCompleteItems autoCompleteItems,
        IJobFactory jobFactory,
        ILorlaLiaAnalytics lorlaLiaAnalytics,
        IImportColumns importColumns,
        IMaterialValueCalculator materialValueCalculator,
        ILorlaLiaEnvironment lorlaLiaEnvironment,
        ISettingsInputItems settingsInputItems,
        IPanelPreviewGroovingRenderer panelPreviewGroovingRenderer,
        IPanelPreviewHoleRenderer panelPreviewHoleRenderer,
        IWebBrowserService webBrowserService,
        ISettingsOptimizer settingsOptimizer,
            IOptimizationSettingsGroovingSelectorFactory optimizationSettingsGroovingSelectorFactory,
        INotificationDialog notificationDialog,
            IOptimizationSettingsHolesSelectorFactory optimizationSettingsHolesSelectorFactory,
            IExceptionHandler exceptionHandler)
        {
            // The assignments can run in any order except around the job reset below, which reads
            // the Job property rather than the parameter.
            OptimizationSettingsHolesSelectorFactory = optimizationSettingsHolesSelectorFactory;
            ExceptionHandler = exceptionHandler;
            NotificationDialog = notificationDialog;
            WebBrowserService = webBrowserService;
            PanelPreviewHolesRenderer = panelPreviewHoleRenderer;
            PanelPreviewGroovingRenderer = panelPreviewGroovingRenderer;
            MaterialValueCalculator = materialValueCalculator;
            ImportColumns = importColumns;
            LorlaLiaAnalytics = lorlaLiaAnalytics;
            BasicApplicationInfrastructure = basicApplicationInfrastructure;
            MaterialsGroup = materialsGroup;
            MeasurementGroup = measurementGroup;
            MaterialsSelectorViewDialogFactories = materialsSelectorViewDialogFactories;
            MaterialsGroupFactory = materialsGroupFactory;
            GeneratedItemFactories = generatedItemFactories;
            // Job must be assigned before the reset call further down, because that call passes
            // the property; moving the reset above this line would pass null instead of the
            // injected job.
            Job = job;
            GeneralSettingsViewDialogFactory = generalSettingsViewDialogFactory;
            ConvertMeasurementToText = convertMeasurementToText;
            GeneratedItemsFactory = generatedItemsFactory;
            ReportColumns = reportColumns;
            SettingsCsv = settingsCsv;
            MissingEdgingMaterialsIdentifier = missingEdgingMaterialsIdentifier;
            MissingSheetMaterialsIdentifier = missingSheetMaterialsIdentifier;
            MissingHardwareMaterialsIdentifier = missingHardwareMaterialsIdentifier;
            ConvertTextToMeasurement = convertTextToMeasurement;
            EdgingMaterialsWithNoneFactory = edgingMaterialsWithNoneFactory;
            SettingsMiscWrapper = settingsMiscWrapper;
            InputItemPanelSettings = inputItemPanelSettings;
            XmlGenerator = xmlGenerator;
            AutoCompleteItems = autoCompleteItems;
            // This is the only step that acts rather than stores: the injected job is reset each
            // time an instance is built, so building a second instance resets the same job again.
            // The factory itself is not stored, and no property exposes it.
            jobFactory.Reset(Job);
            LorlaLiaEnvironment = lorlaLiaEnvironment;
            SettingsInputItems = settingsInputItems;
            SettingsOptimizer = settingsOptimizer;
            OptimizationSettingsGroovingSelectorFactory = optimizationSettingsGroovingSelectorFactory;
        }

        /// <summary>
        /// Every property has a private or absent setter and is assigned only in the constructor,
        /// so after construction this object is a fixed set of shared service references.
        /// </summary>
        public IBasicApplicationInfrastructure BasicApplicationInfrastructure { get; private set; }
        public IMaterialsGroup MaterialsGroup { get; private set; }
        public IMeasurementGroup MeasurementGroup { get; private set; }
        public IMaterialsGroupFactory MaterialsGroupFactory { get; private set; }
        public IMaterialsSelectorViewDialogFactories MaterialsSelectorViewDialogFactories { get; private set; }
        public IGeneratedItemFactories GeneratedItemFactories { get; private set; }
        public IJob Job { get; private set; }
        public IGeneralSettingsViewDialogFactory GeneralSettingsViewDialogFactory { get; private set; }

        public IConvertMeasurementToText ConvertMeasurementToText { get; private set; }

        public IConvertTextToMeasurement ConvertTextToMeasurement { get; private set; }

        public IGeneratedItemsFactory GeneratedItemsFactory { get; private set; }
        public IReportColumns ReportColumns { get; private set; }

        public ISettingsCsv SettingsCsv { get; private set; }

        public ISettingsOptimizer SettingsOptimizer { get; private set; }


        public IMissingEdgingMaterialsIdentifier MissingEdgingMaterialsIdentifier { get; private set; }

        public IMissingSheetMaterialsIdentifier MissingSheetMaterialsIdentifier { get; private set; }

        public IMissingHardwareMaterialsIdentifier MissingHardwareMaterialsIdentifier { get; private set; }

        public IEdgingMaterialsWithNoneFactory EdgingMaterialsWithNoneFactory { get; private set; }
        public ISettingsMiscWrapper SettingsMiscWrapper { get; private set; }

        public IInputItemPanelSettings InputItemPanelSettings { get; private set; }

        public IXmlGenerator XmlGenerator { get; private set; }
        public IAutoCompleteItems AutoCompleteItems { get; private set; }
        /// <summary>
        /// Unlike most neighbours this property has no setter at all, so it can be assigned only in
        /// the constructor; the effect is the same as the private setters here.
        /// </summary>
        public ILorlaLiaAnalytics LorlaLiaAnalytics { get; }
        public IImportColumns ImportColumns { get; private set; }
        public IMaterialValueCalculator MaterialValueCalculator { get; private set; }
        public ILorlaLiaEnvironment LorlaLiaEnvironment { get; private set; }
        public ISettingsInputItems SettingsInputItems { get; private set; }
        public IPanelPreviewGroovingRenderer PanelPreviewGroovingRenderer { get; private set; }
        public IPanelPreviewHoleRenderer PanelPreviewHolesRenderer { get; private set; }
        public IWebBrowserService WebBrowserService { get; private set; }
        public IOptimizationSettingsGroovingSelectorFactory OptimizationSettingsGroovingSelectorFactory { get; private set; }
        public IOptimizationSettingsHolesSelectorFactory OptimizationSettingsHolesSelectorFactory { get; private set; }
        public INotificationDialog NotificationDialog { get; private set; }
        /// <summary>
        /// Same get-only form as LorlaLiaAnalytics; the exception handler is fixed once construction
        /// finishes.
        /// </summary>
        public IExceptionHandler ExceptionHandler { get; }
    }
}
