using Autofac;

namespace Licensing.Core
{
    public sealed partial class LicensingModule
    {
        private static void RegisterDependencies(ContainerBuilder builder, int licensingMode)
        {
            builder.RegisterType<LorlaLia.Licensing.CryptoLicenseManager>()
                   .As<LorlaLia.Licensing.Interfaces.ICryptoLicenseManager>()
                   .SingleInstance();
        }
    }
}
