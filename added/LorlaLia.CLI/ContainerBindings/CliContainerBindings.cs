using Autofac;
using LorlaLia.CLI.Implementations;

namespace LorlaLia.CLI.ContainerBindings
{
    public class CliContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // One runner: the startup actions the application hands it are the ones the main view
            // model executes later.
            builder.RegisterType<CommandLineRunner>().AsSelf().SingleInstance();
        }
    }
}
