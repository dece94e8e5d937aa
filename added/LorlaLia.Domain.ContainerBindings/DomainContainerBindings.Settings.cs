using Autofac;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Settings;
using LorlaLia.Settings.Entity;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Settings.Interfaces.Xml;
using LorlaLia.Settings.Xml;

namespace LorlaLia.Domain.ContainerBindings
{
    public partial class DomainContainerBindings
    {
        /// <summary>
        /// One instance of each settings object, shared by everything that reads it, by its loader
        /// and by its writer. At start the location file is read, a blank settings file is made
        /// when there is none, then the settings file is read and upgraded.
        /// </summary>
        private static void RegisterSettings(ContainerBuilder builder)
        {
            builder.RegisterType<InputItemPanelSettings>().As<IInputItemPanelSettings>().SingleInstance();
            builder.RegisterType<SettingsDelivery>().As<ISettingsDelivery>().SingleInstance();
            builder.RegisterType<SettingsExportDiagram>().As<ISettingsExportDiagram>().SingleInstance();
            builder.RegisterType<SettingsCsv>().As<ISettingsCsv>().SingleInstance();
            builder.RegisterType<ImportColumns>().As<IImportColumns>().SingleInstance();
            builder.RegisterType<SettingsOptimizer>().As<ISettingsOptimizer>().SingleInstance();
            builder.RegisterType<SettingsTax>().As<ISettingsTax>().As<IResultsSummaryPricingSettings>().SingleInstance();
            builder.RegisterType<SettingsOptimizationRender>().As<ISettingsOptimizationRender>().SingleInstance();
            builder.RegisterType<SettingsOptimizationRenderOffset>().As<ISettingsOptimizationRenderOffset>().SingleInstance();
            builder.RegisterType<SettingsCompany>().As<ISettingsCompany>().SingleInstance();
            builder.RegisterType<SettingsJobDefaults>().As<ISettingsJobDefaults>().SingleInstance();
            builder.RegisterType<SettingsJobClient>().As<ISettingsJobClient>().SingleInstance();
            builder.RegisterType<SettingsInputItems>().As<ISettingsInputItems>().SingleInstance();
            builder.RegisterType<SettingsUser>().As<ISettingsUser>().SingleInstance();
            builder.RegisterType<SettingsLabel>().As<ISettingsLabel>().SingleInstance();
            builder.RegisterType<SettingsLocalization>().As<ISettingsLocalization>().SingleInstance();
            builder.RegisterType<SettingsCurrency>().As<ISettingsCurrency>().SingleInstance();
            builder.RegisterType<SettingsMiscWrapper>().As<ISettingsMiscWrapper>().SingleInstance();
            builder.RegisterType<RecentFilesOrganizer>().As<IRecentFilesOrganizer>().SingleInstance();
            builder.RegisterType<SettingsDisplay>().As<ISettingsDisplay>().SingleInstance();
            builder.RegisterType<SettingsLastRememberedPath>().As<ISettingsLastRememberedPath>().SingleInstance();
            builder.RegisterType<SettingsBatchPrint>().As<ISettingsBatchPrint>().SingleInstance();
            builder.RegisterType<SettingsSummary>().As<ISettingsSummary>().SingleInstance();
            builder.RegisterType<SettingsIndustryTypes>().As<ISettingsIndustryTypes>().SingleInstance();
            builder.RegisterType<SettingsCompanyLogo>().As<ISettingsCompanyLogo>().SingleInstance();
            builder.RegisterType<SettingsTermsAndConditions>().As<ISettingsTermsAndConditions>().SingleInstance();
            builder.RegisterType<SettingsLocationWrapper>().As<ISettingsLocationWrapper>().SingleInstance();

            builder.RegisterType<SettingsLocationRepositoryReader>().As<ISettingsLocationRepositoryReader>().SingleInstance();
            builder.RegisterType<SettingsLocationRepositoryWriter>().As<ISettingsLocationRepositoryWriter>().SingleInstance();
            builder.RegisterType<SettingsFileExistenceChecker>().As<ISettingsFileExistenceChecker>().SingleInstance();
            builder.RegisterType<SettingsFileCreator>().As<ISettingsFileCreator>().SingleInstance();
            builder.RegisterType<FileSettingsRepositoryReader>().As<ISettingsRepositoryReader>().SingleInstance();
            builder.RegisterType<SettingsRepositoryWriter>().As<ISettingsRepositoryWriter>().SingleInstance();
            builder.RegisterType<SettingsUpgrader>().As<ISettingsUpgrader>().SingleInstance();
            builder.RegisterType<ContainerElementParser>().As<IContainerElementParser>().SingleInstance();

            builder.RegisterType<ElementSettingsRepositoryLoader>().AsSelf().SingleInstance();
            builder.RegisterType<ElementSettingsLocationRepositoryLoader>().As<IElementSettingsLocationRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsDeliveryRepositoryLoader>().As<IElementSettingsDeliveryRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsExportDiagramRepositoryLoader>().As<IElementSettingsExportDiagramRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsCsvRepositoryLoader>().As<IElementSettingsCsvRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsOptimizerRepositoryLoader>().As<IElementSettingsOptimizerRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsTaxRepositoryLoader>().As<IElementSettingsTaxRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsOptimizationRenderRepositoryLoader>().As<IElementSettingsOptimizationRenderRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsCompanyRepositoryLoader>().As<IElementSettingsCompanyRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsJobCodeRepositoryLoader>().As<IElementSettingsJobCodeRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsJobClientRepositoryLoader>().As<IElementSettingsJobClientRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsInputItemsRepositoryLoader>().As<IElementSettingsInputItemsRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsUserRepositoryLoader>().As<IElementSettingsUserRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsLabelRepositoryLoader>().As<IElementSettingsLabelRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsLocalizationRepositoryLoader>().As<IElementSettingsLocalizationRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsMiscRepositoryLoader>().As<IElementSettingsMiscRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsDisplayRepositoryLoader>().As<IElementSettingsDisplayRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsLastRememberedPathRepositoryLoader>().As<IElementSettingsLastRememberedPathRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsBatchPrintRepositoryLoader>().As<IElementSettingsBatchPrintRepositoryLoader>().SingleInstance();
            builder.RegisterType<XElementInputItemSettingsRepositoryLoader>().As<IXElementInputItemSettingsRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsSummaryRepositoryLoader>().As<IElementSettingsSummaryRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsIndustryTypeRepositoryLoader>().As<IElementSettingsIndustryTypeRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsCompanyLogoRepositoryLoader>().As<IElementSettingsCompanyLogoRepositoryLoader>().SingleInstance();
            builder.RegisterType<ElementSettingsTermsAndConditionsRepositoryLoader>().As<IElementSettingsTermsAndConditionsRepositoryLoader>().SingleInstance();

            // Each section's writer under its own contract; the localization one is the only writer
            // of ISettingsLocalizationWrapperToXElement, though the panel writer claims it too.
            builder.RegisterType<SettingsInputItemsToXElement>().As<ISettingsInputItemsToXElement>().SingleInstance();
            builder.RegisterType<SettingsCsvToXElement>().As<ISettingsCsvToXElement>().SingleInstance();
            builder.RegisterType<SettingsTaxWrapperToXElement>().As<ISettingsTaxWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsDeliveryWrapperToXElement>().As<ISettingsDeliveryWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsOptimizerWrapperToXElement>().As<ISettingsOptimizerWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsOptimizationRenderSettingsWrapperToXElement>().As<ISettingsOptimizationRenderSettingsWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsExportDiagramWrapperToXElement>().As<ISettingsExportDiagramWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsJobDefaultsToXElement>().As<ISettingsJobDefaultsToXElement>().SingleInstance();
            builder.RegisterType<SettingsJobClientWrapperToXElement>().As<ISettingsJobClientWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsLocalizationWrapperToXElement>().As<ISettingsLocalizationWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsInputItemPanelToXElement>().As<ISettingsInputItemPanelToXElement>().SingleInstance();
            builder.RegisterType<SettingsDisplayToXElement>().As<ISettingsDisplayToXElement>().SingleInstance();
            builder.RegisterType<SettingsMiscToXElement>().As<ISettingsMiscToXElement>().SingleInstance();
            builder.RegisterType<SettingsBatchPrintToXElement>().As<ISettingsBatchPrintToXElement>().SingleInstance();
            builder.RegisterType<SettingsCompanyWrapperToXElement>().As<ISettingsCompanyWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsLastRememberedPathToXElement>().As<ISettingsLastRememberedPathToXElement>().SingleInstance();
            builder.RegisterType<SettingsUserWrapperToXElement>().As<ISettingsUserWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsLabelWrapperToXElement>().As<ISettingsLabelWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsSummaryWrapperToXElement>().As<ISettingsSummaryWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsIndustryTypeWrapperToXElement>().As<ISettingsIndustryTypeWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsCompanyLogoWrapperToXElement>().As<ISettingsCompanyLogoWrapperToXElement>().SingleInstance();
            builder.RegisterType<SettingsTermsAndConditionsWrapperToXElement>().As<ISettingsTermsAndConditionsWrapperToXElement>().SingleInstance();
        }
    }
}
