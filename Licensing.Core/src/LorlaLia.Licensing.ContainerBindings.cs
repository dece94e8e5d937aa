/*
 * Registers the licensing services with an Autofac container. Load adds the marker, passes the
 * stored mode to RegisterDependencies, then maps each licensing implementation to its interface.
 * Services marked SingleInstance are shared as one object per container, while the rest use
 * Autofac's default lifetime of a new instance on every resolve. Autofac calls Load when the
 * module is registered with a ContainerBuilder, so the mode has to be supplied through the
 * constructor first.
 */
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
        /// <summary>
        /// Only used by being passed to RegisterDependencies when Load runs.
        /// </summary>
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
            // One marker object is shared by every consumer of ILicensingMarker in the container.
            var markerRegistration = builder.RegisterType<LicensingMarker>()
                            .As<ILicensingMarker>()
                            .SingleInstance();
            // Runs after the marker binding and before the other bindings. Within this class, the
            // mode only influences what this call registers.
            RegisterDependencies(builder,licensingMode);
            // No lifetime is set, so each resolve of IAuthenticodeTools creates a fresh object.
            var authenticodeToolsRegistration = builder.RegisterType<AuthenticodeTools>()
                            .As<LorlaLia.Licensing.Interfaces.IAuthenticodeTools>();
            var libraryVerifierRegistration = builder.RegisterType<LicensingLibraryVerifier>()
                            .As<LorlaLia.Licensing.Interfaces.ILicensingLibraryVerifier>()
                            .SingleInstance();
            var certificateReaderRegistration = builder.RegisterType<FileCertificateReader>()
                            .As<LorlaLia.Licensing.Interfaces.IFileCertificateReader>();
            var fileSignatureVerifierRegistration = builder.RegisterType<FileSignatureVerifier>()
                           .As<LorlaLia.Licensing.Implementations.IFileSignatureVerifier>();
            var signatureVerifierRegistration = builder.RegisterType<SignatureVerifier>()
                            .As<LorlaLia.Licensing.Interfaces.ISignatureVerifier>();
            // With SingleInstance, the guard, activation site, license information and notifier
            // registered here and below each keep one shared object for the life of the container.
            var crackPreventionRegistration = builder.RegisterType<CrackPreventionGuard>()
                            .As<LorlaLia.Licensing.Interfaces.ICrackPrevention>()
                            .SingleInstance();
            var activationSiteRegistration = builder.RegisterType<ActivationSite>()
                            .As<LorlaLia.Licensing.Interfaces.IActivationSite>()
                            .SingleInstance();
            var licenseInformationRegistration = builder.RegisterType<LorlaLia.Licensing.LicenseInformation>()
                            .As<LorlaLia.Licensing.Interfaces.ILicenseInformation>()
                            .SingleInstance();
            var licenseNotifierRegistration = builder.RegisterType<LorlaLia.Licensing.LicenseNotifier>()
                            .As<LorlaLia.Licensing.Interfaces.ILicenseNotifier>()
                            .SingleInstance();
            var informationVerifierRegistration = builder.RegisterType<LicensingInformationVerifier>()
                            .As<LorlaLia.Licensing.Interfaces.ILicensingInformationVerifier>()
                            .SingleInstance();
        }
    }
}
