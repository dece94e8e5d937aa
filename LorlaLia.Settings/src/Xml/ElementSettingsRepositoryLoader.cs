/*
 * Fills the program's settings objects from one XML settings container by passing that same
 * container to each of twenty-two section loaders in turn. The loaders come in through the
 * constructor and are kept in read-only fields, so one instance can reload settings each time Load
 * is called. Load reads nothing itself; each section loader picks out its own elements and writes
 * into its own settings object. The calls run one after another on the caller's thread, and an
 * exception from any loader stops the sequence with the earlier sections already applied.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    /// <summary>
    /// Holds no settings values of its own, only references to the section loaders.
    /// </summary>
    public class ElementSettingsRepositoryLoader
    {
        /// <summary>
        /// One field per section loader; each is set once in the constructor and read only by Load.
        /// </summary>
        private readonly IElementSettingsDeliveryRepositoryLoader _elementSettingsDeliveryRepositoryLoader;
        private readonly IElementSettingsExportDiagramRepositoryLoader _elementSettingsExportDiagramRepositoryLoader;
        private readonly IElementSettingsCsvRepositoryLoader _elementSettingsCsvRepositoryLoader;
        private readonly IElementSettingsOptimizerRepositoryLoader _elementSettingsOptimizerRepositoryLoader;
        private readonly IElementSettingsTaxRepositoryLoader _elementSettingsTaxRepositoryLoader;
        private readonly IElementSettingsSummaryRepositoryLoader _elementSettingsSummaryRepositoryLoader;
        private readonly IElementSettingsIndustryTypeRepositoryLoader _elementSettingsIndustryTypeRepositoryLoader;
        private readonly IElementSettingsCompanyLogoRepositoryLoader _elementSettingsCompanyLogoRepositoryLoader;
        private readonly IElementSettingsTermsAndConditionsRepositoryLoader _elementSettingsTermsAndConditionsRepositoryLoader;
        private readonly IElementSettingsOptimizationRenderRepositoryLoader _elementSettingsOptimizationRenderRepositoryLoader;
        private readonly IElementSettingsCompanyRepositoryLoader _elementSettingsCompanyRepositoryLoader;
        private readonly IElementSettingsJobCodeRepositoryLoader _elementSettingsJobCodeRepositoryLoader;
        private readonly IElementSettingsJobClientRepositoryLoader _elementSettingsJobClientRepositoryLoader;
        private readonly IElementSettingsInputItemsRepositoryLoader _elementSettingsInputItemsRepositoryLoader;
        private readonly IElementSettingsUserRepositoryLoader _elementSettingsUserRepositoryLoader;
        private readonly IElementSettingsLabelRepositoryLoader _elementSettingsLabelRepositoryLoader;
        private readonly IElementSettingsLocalizationRepositoryLoader _elementSettingsLocalizationRepositoryLoader;
        private readonly IElementSettingsMiscRepositoryLoader _elementSettingsMiscRepositoryLoader;
        private readonly IElementSettingsDisplayRepositoryLoader _elementSettingsDisplayRepositoryLoader;
        /// <summary>
        /// These two interface types are written with the LorlaLia.Settings namespace. The
        /// constructor's unqualified parameter types name the same types because LorlaLia.Settings
        /// encloses this namespace and is searched before the using directives.
        /// </summary>
        private readonly LorlaLia.Settings.IElementSettingsLastRememberedPathRepositoryLoader _elementSettingsLastRememberedPathRepositoryLoader;
        private readonly LorlaLia.Settings.IElementSettingsBatchPrintRepositoryLoader _elementSettingsBatchPrintRepositoryLoader;
        /// <summary>
        /// Loader for input item settings. Load calls it before every other section.
        /// </summary>
        private readonly IXElementInputItemSettingsRepositoryLoader _elementInputItemSettingsRepositoryLoader;

        /// <summary>
        /// Arguments are bound by position, so callers must supply them in exactly this order; the
        /// summary, industry type, company logo and terms and conditions loaders come last. No
        /// argument is checked, so a null loader shows up only as a NullReferenceException when
        /// Load reaches its call.
        /// </summary>
        public ElementSettingsRepositoryLoader(
            IElementSettingsDeliveryRepositoryLoader elementSettingsDeliveryRepositoryLoader,
            IElementSettingsExportDiagramRepositoryLoader elementSettingsExportDiagramRepositoryLoader,
            IElementSettingsCsvRepositoryLoader elementSettingsCsvRepositoryLoader,
            IElementSettingsOptimizerRepositoryLoader elementSettingsOptimizerRepositoryLoader,
            IElementSettingsTaxRepositoryLoader elementSettingsTaxRepositoryLoader,
            IElementSettingsOptimizationRenderRepositoryLoader elementSettingsOptimizationRenderRepositoryLoader,
            IElementSettingsCompanyRepositoryLoader elementSettingsCompanyRepositoryLoader,
            IElementSettingsJobCodeRepositoryLoader elementSettingsJobCodeRepositoryLoader,
            IElementSettingsJobClientRepositoryLoader elementSettingsJobClientRepositoryLoader,
            IElementSettingsInputItemsRepositoryLoader elementSettingsInputItemsRepositoryLoader,
            IElementSettingsUserRepositoryLoader elementSettingsUserRepositoryLoader,
            IElementSettingsLabelRepositoryLoader elementSettingsLabelRepositoryLoader,
            IElementSettingsLocalizationRepositoryLoader elementSettingsLocalizationRepositoryLoader,
            IElementSettingsMiscRepositoryLoader elementSettingsMiscRepositoryLoader,
            IElementSettingsDisplayRepositoryLoader elementSettingsDisplayRepositoryLoader,
            IElementSettingsLastRememberedPathRepositoryLoader elementSettingsLastRememberedPathRepositoryLoader,
            IElementSettingsBatchPrintRepositoryLoader elementSettingsBatchPrintRepositoryLoader,
            IXElementInputItemSettingsRepositoryLoader elementInputItemSettingsRepositoryLoader,
            IElementSettingsSummaryRepositoryLoader elementSettingsSummaryRepositoryLoader,
            IElementSettingsIndustryTypeRepositoryLoader elementSettingsIndustryTypeRepositoryLoader,
            IElementSettingsCompanyLogoRepositoryLoader elementSettingsCompanyLogoRepositoryLoader,
            IElementSettingsTermsAndConditionsRepositoryLoader elementSettingsTermsAndConditionsRepositoryLoader
            )
        {
            // The four loaders listed last among the parameters are stored first. Assignment order
            // has no effect, since each line only copies a reference.
            _elementSettingsSummaryRepositoryLoader = elementSettingsSummaryRepositoryLoader;
            _elementSettingsIndustryTypeRepositoryLoader = elementSettingsIndustryTypeRepositoryLoader;
            _elementSettingsCompanyLogoRepositoryLoader = elementSettingsCompanyLogoRepositoryLoader;
            _elementSettingsTermsAndConditionsRepositoryLoader = elementSettingsTermsAndConditionsRepositoryLoader;

            _elementSettingsDeliveryRepositoryLoader = elementSettingsDeliveryRepositoryLoader;
            _elementSettingsExportDiagramRepositoryLoader = elementSettingsExportDiagramRepositoryLoader;
            _elementSettingsCsvRepositoryLoader = elementSettingsCsvRepositoryLoader;
            _elementSettingsOptimizerRepositoryLoader = elementSettingsOptimizerRepositoryLoader;
            _elementSettingsTaxRepositoryLoader = elementSettingsTaxRepositoryLoader;
            _elementSettingsOptimizationRenderRepositoryLoader = elementSettingsOptimizationRenderRepositoryLoader;
            _elementSettingsCompanyRepositoryLoader = elementSettingsCompanyRepositoryLoader;
            _elementSettingsJobCodeRepositoryLoader = elementSettingsJobCodeRepositoryLoader;
            _elementSettingsJobClientRepositoryLoader = elementSettingsJobClientRepositoryLoader;
            _elementSettingsInputItemsRepositoryLoader = elementSettingsInputItemsRepositoryLoader;
            _elementSettingsUserRepositoryLoader = elementSettingsUserRepositoryLoader;
            _elementSettingsLabelRepositoryLoader = elementSettingsLabelRepositoryLoader;
            _elementSettingsLocalizationRepositoryLoader = elementSettingsLocalizationRepositoryLoader;
            _elementSettingsMiscRepositoryLoader = elementSettingsMiscRepositoryLoader;
            _elementSettingsDisplayRepositoryLoader = elementSettingsDisplayRepositoryLoader;
            _elementSettingsLastRememberedPathRepositoryLoader = elementSettingsLastRememberedPathRepositoryLoader;
            _elementSettingsBatchPrintRepositoryLoader = elementSettingsBatchPrintRepositoryLoader;
            _elementInputItemSettingsRepositoryLoader = elementInputItemSettingsRepositoryLoader;
        }

        /// <summary>
        /// Passes the same container object to every loader, so each one must find its elements
        /// relative to that node. The container is passed by reference, so a loader that changes it
        /// also changes what the later loaders see.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            // Fails before any loader has run, so no settings object is left partly updated by a
            // null input.
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");

            // Runs ahead of all other sections, including the input items section that a separate
            // loader reads further down.
            _elementInputItemSettingsRepositoryLoader.Load(xmlItem);

            // The core sections load in this fixed order. If one throws, the sections below it,
            // including summary, industry type, logo and terms, are not loaded by this call.
            _elementSettingsDeliveryRepositoryLoader.Load(xmlItem);
            _elementSettingsExportDiagramRepositoryLoader.Load(xmlItem);
            _elementSettingsCsvRepositoryLoader.Load(xmlItem);
            _elementSettingsOptimizerRepositoryLoader.Load(xmlItem);
            _elementSettingsTaxRepositoryLoader.Load(xmlItem);
            _elementSettingsOptimizationRenderRepositoryLoader.Load(xmlItem);
            _elementSettingsCompanyRepositoryLoader.Load(xmlItem);
            _elementSettingsJobCodeRepositoryLoader.Load(xmlItem);
            _elementSettingsJobClientRepositoryLoader.Load(xmlItem);
            _elementSettingsInputItemsRepositoryLoader.Load(xmlItem);
            _elementSettingsUserRepositoryLoader.Load(xmlItem);
            _elementSettingsLabelRepositoryLoader.Load(xmlItem);
            _elementSettingsLocalizationRepositoryLoader.Load(xmlItem);
            _elementSettingsMiscRepositoryLoader.Load(xmlItem);
            _elementSettingsDisplayRepositoryLoader.Load(xmlItem);
            _elementSettingsLastRememberedPathRepositoryLoader.Load(xmlItem);
            _elementSettingsBatchPrintRepositoryLoader.Load(xmlItem);

            // The summary, industry type and company logo sections load only after every core
            // section has returned.
            _elementSettingsSummaryRepositoryLoader.Load(xmlItem);
            _elementSettingsIndustryTypeRepositoryLoader.Load(xmlItem);
            _elementSettingsCompanyLogoRepositoryLoader.Load(xmlItem);

            // Terms and conditions is always the last section loaded, so it runs only if every
            // earlier loader returned without throwing.
            _elementSettingsTermsAndConditionsRepositoryLoader.Load(xmlItem);

        }
    }
}
