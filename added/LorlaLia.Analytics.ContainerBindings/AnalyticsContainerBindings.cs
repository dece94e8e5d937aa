using Autofac;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics;
using LorlaLia.Metrics.Interfaces;

namespace LorlaLia.Analytics.ContainerBindings
{
    public class AnalyticsContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LorlaLiaAnalytics>().As<ILorlaLiaAnalytics>().SingleInstance();
            // The start-up reports the industry flags and the size of the business through one tracker.
            builder.RegisterType<IndustryTypesTracker>().As<IIndustryTypesTracker>().As<ISizeOfBusinessTracker>().SingleInstance();
            builder.RegisterType<MaterialsTracker>().As<IMaterialsTracker>().SingleInstance();
            builder.RegisterType<SettingsTracker>().As<ISettingsTracker>().SingleInstance();
        }
    }
}
