using Autofac;
using LorlaLia.Presentation.Settings;
using LorlaLia.Presentation.Settings.General;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Presentation.Settings.Startup;

namespace LorlaLia.Presentation.ContainerBindings
{
    /// <summary>
    /// The settings dialogs of the Settings menu, the first-start wizard and the input items. Each
    /// factory opens a new dialog over the shared settings objects; the container factory registers
    /// the language, measurement, theme, tax, grooving and general settings dialogs itself.
    /// </summary>
    public class PresentationContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<OptimizationMethodSelectorDialogFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationSettingsBladeThicknessSelectorDialogFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationSettingsWastageSelectorFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationSettingsLayoutGroupingSelectorFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationSettingsTimeSelectorDialogFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationSettingsTrimSelectorFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationSettingsLineSelectorFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationSettingsTextSelectorFactory>().AsSelf().SingleInstance();
            builder.RegisterType<OptimizationSettingsFontSelectorFactory>().AsSelf().As<IOptimizationSettingsFontSelectorFactory>().SingleInstance();
            builder.RegisterType<OptimizationSettingsHolesSelectorFactory>().As<IOptimizationSettingsHolesSelectorFactory>().SingleInstance();
            builder.RegisterType<PanelItemDefaultsViewModelFactory>().AsSelf().As<IPanelItemDefaultsViewModelFactory>().SingleInstance();
            builder.RegisterType<EdgingItemDefaultsViewModelFactory>().As<IEdgingItemDefaultsViewModelFactory>().SingleInstance();
            builder.RegisterType<OptionsSettingsViewDialogFactory>().AsSelf().As<IOptionsSettingsViewDialogFactory>().SingleInstance();
            builder.RegisterType<SummarySettingsSelectorFactory>().AsSelf().SingleInstance();
            builder.RegisterType<IndustryTypesViewModelFactory>().AsSelf().SingleInstance();
            builder.RegisterType<IndustryTypesDialogFactory>().AsSelf().SingleInstance();
            builder.RegisterType<CompanySizeDialogFactory>().AsSelf().SingleInstance();
            builder.RegisterType<FirstTimeSettingsOptionSelectorViewModelDialogFactory>().AsSelf().SingleInstance();
        }
    }
}
