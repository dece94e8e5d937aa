/*
 * Fills a client-details object with the startup client values from settings, one setting per
 * property. With JobClientDetails, each assignment marks the save state dirty only when it changes
 * the stored value.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobClientDefaultData : IJobClientDefaultData
    {
        public JobClientDefaultData(ISettingsJobClient settingsJobClient)
        {
            this.settingsJobClient = settingsJobClient;
        }

        public void Make(IClientDetails clientDetails)
        {
            clientDetails.Phone = settingsJobClient.StartupClientPhone;
            clientDetails.Cell = settingsJobClient.StartupClientCell;
            clientDetails.Fax = settingsJobClient.StartupClientFax;
            clientDetails.Address = settingsJobClient.StartupClientAddress;
            clientDetails.Email = settingsJobClient.StartupClientEmail;
            clientDetails.Name = settingsJobClient.StartupClientName;
            clientDetails.VatNumber = settingsJobClient.StartupClientVatNumber;
            // The customer UID is cleared to an empty string rather than taken from settings. In
            // JobClientDetails it is a plain property, so clearing it never marks the job unsaved.
            clientDetails.SelectedCustomerUid = "";
        }
        
        private readonly ISettingsJobClient settingsJobClient;
    }
}
