using Autofac;
using LorlaLia.DataFiles.Interfaces;

namespace LorlaLia.DataFiles.ContainerBindings
{
    public class DataFilesContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SettingsFeatures>().As<ISettingsFeatures>().SingleInstance();
        }
    }
}
