using System.Security;
using System.Security.Cryptography;
using System.Reflection;
using Autofac;

namespace Licensing.Core
{
    /// <summary>
    /// Container bindings for the licensing library.
    /// </summary>
    public sealed partial class LicensingModule : Autofac.Module
    {
        private readonly int licensingMode;

        /// <summary>
        /// Create a <see cref="LicensingModule"/>.
        /// </summary>
        public LicensingModule(int licensingMode)
        {
            this.licensingMode = licensingMode;
        }

        /// <summary>
        /// Creates the bindings.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            var markerRegistration = builder.RegisterType<LicensingMarkerImpl>()
                            .As<ILicensingMarker>()
                            .SingleInstance();
            RegisterDependencies(builder,licensingMode);
            var authenticodeToolsRegistration = builder.RegisterType<AuthenticodeToolsImpl>()
                            .As<LorlaLia.Licensing.Interfaces.IAuthenticodeTools>();
            var libraryVerifierRegistration = builder.RegisterType<LicensingLibraryVerifierImpl>()
                            .As<LorlaLia.Licensing.Interfaces.ILicensingLibraryVerifier>()
                            .SingleInstance();
            var certificateReaderRegistration = builder.RegisterType<FileCertificateReaderImpl>()
                            .As<LorlaLia.Licensing.Interfaces.IFileCertificateReader>();
            var fileSignatureVerifierRegistration = builder.RegisterType<FileSignatureVerifierImpl>()
                           .As<LorlaLia.Licensing.Implementations.IFileSignatureVerifier>();
            var signatureVerifierRegistration = builder.RegisterType<SignatureVerifierImpl>()
                            .As<LorlaLia.Licensing.Interfaces.ISignatureVerifier>();
            var crackPreventionRegistration = builder.RegisterType<CrackPreventionImpl>()
                            .As<LorlaLia.Licensing.Interfaces.ICrackPrevention>()
                            .SingleInstance();
            var activationSiteRegistration = builder.RegisterType<ActivationSiteImpl>()
                            .As<LorlaLia.Licensing.Interfaces.IActivationSite>()
                            .SingleInstance();
            var licenseInformationRegistration = builder.RegisterType<LicenseInformationImpl>()
                            .As<LorlaLia.Licensing.Interfaces.ILicenseInformation>()
                            .SingleInstance();
            var licenseNotifierRegistration = builder.RegisterType<LicenseNotifierImpl>()
                            .As<LorlaLia.Licensing.Interfaces.ILicenseNotifier>()
                            .SingleInstance();
            var informationVerifierRegistration = builder.RegisterType<LicensingInformationVerifierImpl>()
                            .As<LorlaLia.Licensing.Interfaces.ILicensingInformationVerifier>()
                            .SingleInstance();
        }
    }
}
