/*
 * Fans one settings XML container out to twenty-one section loaders. Each loader reads its own
 * keys from the same container and writes them into its own settings object. All loaders arrive
 * through the constructor and are kept in read-only fields, so one instance always drives the same
 * set of targets. Load is the only entry point: it checks the container once, then calls every
 * loader in a fixed sequence, passing the identical container reference to each. The class holds
 * no parsed values itself; the results live in the objects the loaders were built with.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    /// <summary>
    /// Holds no settings of its own; its only state is the set of loader references, which never
    /// changes after construction because every field is read-only.
    /// </summary>
    public class ElementSettingsRepositoryLoader
    {
        /// <summary>
        /// One field per section loader; each is called exactly once per Load call, always with the
        /// same container, and none of them is used anywhere else in the class.
        /// </summary>
        private readonly IElementSettingsDeliveryRepositoryLoader _elementSettingsDeliveryRepositoryLoader;
        private readonly IElementSettingsExportDiagramRepositoryLoader _elementSettingsExportDiagramRepositoryLoader;
        private readonly IElementSettingsCsvRepositoryLoader _elementSettingsCsvRepositoryLoader;
        private readonly IElementSettingsOptimizerRepositoryLoader _elementSettingsOptimizerRepositoryLoader;
        private readonly IElementSettingsTaxRepositoryLoader _elementSettingsTaxRepositoryLoader;
        private readonly IElementSettingsSummaryRepositoryLoader _elementSettingsSummaryRepositoryLoader;
        private readonly IElementSettingsIndustryTypeRepositoryLoader _elementSettingsIndustryTypeRepositoryLoader;
        private readonly IElementSettingsCompanyLogoRepositoryLoader _elementSettingsCompanyLogoRepositoryLoader;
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
        private readonly IElementSettingsLastRememberedPathRepositoryLoader _elementSettingsLastRememberedPathRepositoryLoader;
        private readonly IElementSettingsBatchPrintRepositoryLoader _elementSettingsBatchPrintRepositoryLoader;
        /// <summary>
        /// This one is typed on IXElementInputItemSettingsRepositoryLoader rather than an
        /// IElementSettings interface, yet it is called like the others with the raw container, and
        /// it is the first loader Load runs.
        /// </summary>
        private readonly IXElementInputItemSettingsRepositoryLoader _elementInputItemSettingsRepositoryLoader;
        


        /// <summary>
        /// Takes all twenty-one loaders and stores them unchanged. Nothing is checked here, so a
        /// null argument is accepted and only surfaces when Load reaches that field, after the
        /// loaders before it have already run.
        /// </summary>
        public ElementSettingsRepositoryLoader
            (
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
                IElementSettingsCompanyLogoRepositoryLoader elementSettingsCompanyLogoRepositoryLoader
            )
        {
            // Assignment order differs from parameter order, which has no effect because each line
            // only copies one argument into its own field and nothing is called yet.
            _elementSettingsSummaryRepositoryLoader = elementSettingsSummaryRepositoryLoader;
            _elementSettingsIndustryTypeRepositoryLoader = elementSettingsIndustryTypeRepositoryLoader;
            _elementSettingsCompanyLogoRepositoryLoader = elementSettingsCompanyLogoRepositoryLoader;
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
        /// Every loader gets the whole container, not a sub-element, so each one looks up its keys
        /// from the same starting node; calling Load again simply runs every loader again against
        /// whatever container is passed.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            // Checked once here so that a null container throws before any loader runs, leaving
            // every settings object untouched; the section loaders shown repeat this check for
            // callers that use them directly.
            if (xmlItem == null) 
                throw new ArgumentNullException(Resources.ElementSettingsRepositoryLoader_Load_XmlContainerElement_cannot_be_null_);


            // The calls are sequential and unguarded. If any loader throws, the ones after it are
            // skipped while those before it have already written their values, so a failed load
            // can leave the settings partly updated.
            _elementInputItemSettingsRepositoryLoader.Load(xmlItem);
            _elementSettingsDeliveryRepositoryLoader.Load(xmlItem);
            _elementSettingsExportDiagramRepositoryLoader.Load(xmlItem);
            _elementSettingsCsvRepositoryLoader.Load(xmlItem);
            _elementSettingsOptimizerRepositoryLoader.Load(xmlItem);
            _elementSettingsTaxRepositoryLoader.Load(xmlItem);
            _elementSettingsOptimizationRenderRepositoryLoader.Load(xmlItem);
            _elementSettingsCompanyRepositoryLoader.Load(xmlItem);
            _elementSettingsJobCodeRepositoryLoader.Load(xmlItem);
            _elementSettingsJobClientRepositoryLoader.Load(xmlItem);
            // This is a separate object from _elementInputItemSettingsRepositoryLoader, which ran
            // first, behind a different interface; both read from the same container.
            _elementSettingsInputItemsRepositoryLoader.Load(xmlItem);
            _elementSettingsUserRepositoryLoader.Load(xmlItem);
            _elementSettingsLabelRepositoryLoader.Load(xmlItem);
            _elementSettingsLocalizationRepositoryLoader.Load(xmlItem);
            _elementSettingsMiscRepositoryLoader.Load(xmlItem);
            _elementSettingsDisplayRepositoryLoader.Load(xmlItem);
            _elementSettingsLastRememberedPathRepositoryLoader.Load(xmlItem);
            _elementSettingsBatchPrintRepositoryLoader.Load(xmlItem);
            _elementSettingsSummaryRepositoryLoader.Load(xmlItem);
            _elementSettingsIndustryTypeRepositoryLoader.Load(xmlItem);
            _elementSettingsCompanyLogoRepositoryLoader.Load(xmlItem);

        }
    }
}
