using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// The services the application hands to every input item plug-in.
    /// </summary>
    public interface IInputItemDetails
    {
        IBasicApplicationInfrastructure BasicApplicationInfrastructure { get; }
        IMaterialsGroup MaterialsGroup { get; }
        IMaterialsSelectorViewDialogFactories MaterialsSelectorViewDialogFactories { get; }
        IGeneratedItemFactories GeneratedItemFactories { get; }
        IJob Job { get; }
        IConvertMeasurementToText ConvertMeasurementToText { get; }
        IConvertTextToMeasurement ConvertTextToMeasurement { get; }
        IGeneratedItemsFactory GeneratedItemsFactory { get; }
        IReportColumns ReportColumns { get; }
        ISettingsCsv SettingsCsv { get; }
        IMissingEdgingMaterialsIdentifier MissingEdgingMaterialsIdentifier { get; }
        IMissingHardwareMaterialsIdentifier MissingHardwareMaterialsIdentifier { get; }
        IAutoCompleteItems AutoCompleteItems { get; }
        IImportColumns ImportColumns { get; }
        IXmlGenerator XmlGenerator { get; }
        IMissingSheetMaterialsIdentifier MissingSheetMaterialsIdentifier { get; }
        IEdgingMaterialsWithNoneFactory EdgingMaterialsWithNoneFactory { get; }
        IInputItemPanelSettings InputItemPanelSettings { get; }
        IMaterialValueCalculator MaterialValueCalculator { get; }
        ILorlaLiaEnvironment LorlaLiaEnvironment { get; }
        ISettingsInputItems SettingsInputItems { get; }
        IPanelPreviewGroovingRenderer PanelPreviewGroovingRenderer { get; }
        IPanelPreviewHoleRenderer PanelPreviewHolesRenderer { get; }
        IWebBrowserService WebBrowserService { get; }
        IOptimizationSettingsGroovingSelectorFactory OptimizationSettingsGroovingSelectorFactory { get; }
        IOptimizationSettingsHolesSelectorFactory OptimizationSettingsHolesSelectorFactory { get; }
        INotificationDialog NotificationDialog { get; }
        IExceptionHandler ExceptionHandler { get; }
    }
}
