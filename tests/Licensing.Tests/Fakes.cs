using System.Collections.Generic;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Licensing.Interfaces;

namespace Licensing.Tests
{
    public class FakeNotificationDialog : INotificationDialog
    {
        public List<string> Shown { get; } = new List<string>();

        public void ShowError(string message, string title) => Shown.Add(message);
        public void ShowError(string message) => Shown.Add(message);
        public void ShowInformation(string message) => Shown.Add(message);
        public void ShowInformation(string message, string title) => Shown.Add(message);
        public void ShowWarning(string message, string title) => Shown.Add(message);
        public void ShowWarning(string message) => Shown.Add(message);
        public void ShowCopyableMessage(string message) => Shown.Add(message);
        public void ShowCopyableMessage(string message, string title) => Shown.Add(message);
    }

    public class FakeLicenseManager : ICryptoLicenseManager
    {
        public ILicenseInformation Information { get; set; }

        public List<string> Calls { get; } = new List<string>();

        public ILicenseInformation GetLicenseInformation() => Information;
        public void Activate(string licenseCode) => Calls.Add("Activate");
        public void DeactivateLicense() => Calls.Add("DeactivateLicense");
        public void DeactivateLicenseLocally() => Calls.Add("DeactivateLicenseLocally");
        public bool GetMaxLicenseActivationsReached() => false;
        public void UpdateLicenseFromOnlineLicenseService() => Calls.Add("Update");
    }

    public class FakeApplicationWrapper : IApplicationWrapper
    {
    }
}
