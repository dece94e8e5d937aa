/*
 * Holds the startup client's contact details as separate strings behind ISettingsJobClient. The
 * constructor sets none of them, so each starts null.
 */
namespace LorlaLia.Settings.Entity
{
    using LorlaLia.Settings.Interfaces;

    public class SettingsJobClient : ISettingsJobClient
    {
        public SettingsJobClient()
        {
        }

        public string StartupClientName { get; set; }

        public string StartupClientVatNumber { get; set; }

        public string StartupClientAddress { get; set; }

        public string StartupClientCell { get; set; }

        public string StartupClientPhone { get; set; }

        public string StartupClientFax { get; set; }

        public string StartupClientEmail { get; set; }
    }
}
