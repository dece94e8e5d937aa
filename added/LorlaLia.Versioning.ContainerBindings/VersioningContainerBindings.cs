using Autofac;

namespace LorlaLia.Versioning.ContainerBindings
{
    /// <summary>
    /// The program's version, the update agent that asks the update service about newer versions and
    /// the version service over it are the main program's own, so the container factory registers
    /// them; no part below the program has anything to add.
    /// </summary>
    public class VersioningContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
        }
    }
}
