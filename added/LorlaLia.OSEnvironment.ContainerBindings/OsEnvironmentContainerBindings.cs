using Autofac;
using LorlaLia.OSEnvironment.Interfaces;

namespace LorlaLia.OSEnvironment.ContainerBindings
{
    public class OsEnvironmentContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<WindowsExplorerService>().As<IWindowsExplorerService>().SingleInstance();
        }
    }
}
