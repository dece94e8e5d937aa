using System.Reflection;

namespace Licensing
{
    public sealed partial class CrackPreventionGuard
    {
        private static bool TestForOverrideValue()
        {
            return false;
        }

        /// <summary>
        /// Removes the locally stored licence, so the program goes on as the community edition.
        /// </summary>
        private void CleanSubSystems()
        {
            CryptoLicenseManager.DeactivateLicenseLocally();
        }
    }

    internal static class ApplicationConstants
    {
        internal const bool MockOn = false;
    }

    internal static class EventHandlers
    {
        internal static string NameAndVersion
        {
            get
            {
                AssemblyName name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
                return name.Name + " " + name.Version;
            }
        }
    }
}
