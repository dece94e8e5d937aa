using System;
using System.IO;
using System.Security.Cryptography;
using Autofac;
using Licensing.Core;
using log4net;
using LogicNP.CryptoLicensing;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Licensing;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Settings;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace Licensing.Tests
{
    public class LicensingTests
    {
        private readonly FakeNotificationDialog _dialog = new FakeNotificationDialog();
        private readonly SettingsMiscWrapper _settingsMisc = new SettingsMiscWrapper(null);

        public LicensingTests()
        {
            PresentationCoreShim.Install();
        }

        private IContainer BuildContainer(ICryptoLicenseManager licenseManager = null)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new LicensingModule(0));
            builder.RegisterInstance(LogManager.GetLogger(typeof(LicensingTests))).As<ILog>();
            builder.RegisterInstance(_dialog).As<INotificationDialog>();
            builder.RegisterInstance(_settingsMisc).As<ISettingsMiscWrapper>();
            builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance();
            builder.RegisterType<FakeApplicationWrapper>().As<IApplicationWrapper>();
            if (licenseManager != null)
            {
                builder.RegisterInstance(licenseManager).As<ICryptoLicenseManager>();
            }
            return builder.Build();
        }

        private static Exception Innermost(Exception exception)
        {
            while (exception?.InnerException != null)
            {
                exception = exception.InnerException;
            }
            return exception;
        }

        private static void AssertStoppedAtHiddenResources(Exception exception)
        {
            Assert.Equal("The hidden resources of this assembly are not in the project.", Innermost(exception)?.Message);
        }

        private static LicenseInformation Snapshot(DateTime expiryDate, LicenseStatus status, bool isBusiness = false, string productName = "")
        {
            return new LicenseInformation(productName, "", "", "", "", expiryDate, null, isBusiness, status, "", "");
        }

        // Job: the licence check at start, as the program joins it. The licence manager reads the
        // hidden string table for its licence file before anything else, so the job stops there,
        // with no licence reported and no warning shown.
        [Fact]
        public void StartupLicenceCheckStopsAtTheHiddenStringTableWithoutAnyLicence()
        {
            using (var container = BuildContainer())
            {
                var exception = Record.Exception(() => container.Resolve<ILicenseNotifier>().NotifyUsersIfAnyLicensingProblems());

                AssertStoppedAtHiddenResources(exception);
                Assert.Empty(_dialog.Shown);
            }
        }

        // Without a licence (the community snapshot) nothing warns; near or past expiry and a
        // clock rollback do, and their texts come from the hidden resources.
        [Theory]
        [InlineData(null, LicenseStatus.InValid, 0, false)]
        [InlineData(3.5, LicenseStatus.Valid, 0, true)]
        [InlineData(10.0, LicenseStatus.DateRollbackDetected, 0, true)]
        [InlineData(-2.0, LicenseStatus.Expired, -5, true)]
        [InlineData(-2.0, LicenseStatus.Expired, 0, false)]
        [InlineData(10.0, LicenseStatus.Valid, 0, false)]
        public void LicenceWarningsFireOnlyNearOrPastExpiryOrAfterARollback(double? daysToExpiry, LicenseStatus status, int lastRunDaysAgo, bool warns)
        {
            DateTime expiry = daysToExpiry.HasValue ? DateTime.Now.AddDays(daysToExpiry.Value) : DateTime.MinValue;
            _settingsMisc.LastRunDate = DateTime.Today.AddDays(lastRunDaysAgo);
            var manager = new FakeLicenseManager { Information = Snapshot(expiry, status) };
            using (var container = BuildContainer(manager))
            {
                var exception = Record.Exception(() => container.Resolve<ILicenseNotifier>().NotifyUsersIfAnyLicensingProblems());

                Assert.Equal(warns ? "LorlaLia.Languages" : null, exception == null ? null : Innermost(exception).TargetSite.DeclaringType.Assembly.GetName().Name);
                Assert.Empty(_dialog.Shown);
            }
        }

        // The tamper check's licence-information rule: an unlicensed or inconsistent snapshot
        // fails it.
        [Theory]
        [InlineData(false, "", LicenseStatus.InValid, false)]
        [InlineData(true, "BUSINESS_EDITION", LicenseStatus.Valid, false)]
        [InlineData(true, "UNKNOWN_EDITION", LicenseStatus.VALID_LICENSE, false)]
        [InlineData(true, "BUSINESS_EDITION", LicenseStatus.VALID_LICENSE, true)]
        public void LicensingInformationCheckAcceptsOnlyAKnownEditionWithALicensedStatus(bool isBusiness, string productName, LicenseStatus status, bool valid)
        {
            using (var container = BuildContainer(new FakeLicenseManager()))
            {
                var verifier = container.Resolve<ILicensingInformationVerifier>();

                Assert.Equal(valid, verifier.IsValid(Snapshot(DateTime.MinValue, status, isBusiness, productName)));
            }
        }

        // The tamper check's library rule: the file must exist and match its SHA-256 hash.
        [Fact]
        public void LicensingLibraryCheckRefusesAMissingOrAlteredFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
            File.WriteAllText(path, "library");
            try
            {
                using (var container = BuildContainer(new FakeLicenseManager()))
                using (var sha256 = SHA256.Create())
                {
                    var verifier = container.Resolve<ILicensingLibraryVerifier>();
                    string hash = BitConverter.ToString(sha256.ComputeHash(File.ReadAllBytes(path))).Replace("-", "").ToLowerInvariant();

                    Assert.True(verifier.IsValid(path, hash));
                    Assert.False(verifier.IsValid(path + ".missing", hash));
                    File.AppendAllText(path, "altered");
                    Assert.False(verifier.IsValid(path, hash));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        // Job: the tamper check. An unlicensed snapshot fails the first rule; the check then stops
        // at the hidden text it logs, before anything is published or removed.
        [Fact]
        public void TamperCheckRefusesAnUnlicensedSnapshotAndStopsAtTheHiddenText()
        {
            var manager = new FakeLicenseManager { Information = Snapshot(DateTime.MinValue, LicenseStatus.InValid) };
            using (var container = BuildContainer(manager))
            {
                var guard = container.Resolve<ICrackPrevention>();
                guard.CryptoLicenseManager = manager;

                var exception = Record.Exception(() => guard.Run());

                AssertStoppedAtHiddenResources(exception);
                Assert.Empty(manager.Calls);
            }
        }
    }
}
