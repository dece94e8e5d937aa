/*
 * Copies the startup client values from the job-client settings onto a client-details object. Each
 * assignment goes through that object's setters, so any change marks it dirty until a caller
 * cleans the save state.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobClientDefaultData : IJobClientDefaultData
    {
        #region Members

        private readonly ISettingsJobClient _settingsJobClient;

        #endregion Members

        public JobClientDefaultData(ISettingsJobClient settingsJobClient)
        {
            _settingsJobClient = settingsJobClient;
        }

        #region Operations

        public void Make(IClientDetails clientDetails)
        {
            // Copied straight across; there is no validation, so null or empty settings values are
            // copied as well.
            clientDetails.Phone = _settingsJobClient.StartupClientPhone;
            clientDetails.Cell = _settingsJobClient.StartupClientCell;
            clientDetails.Fax = _settingsJobClient.StartupClientFax;
            clientDetails.Address = _settingsJobClient.StartupClientAddress;
            clientDetails.Email = _settingsJobClient.StartupClientEmail;
            clientDetails.Name = _settingsJobClient.StartupClientName;
            clientDetails.VatNumber = _settingsJobClient.StartupClientVatNumber;
            // The selected customer link is cleared rather than taken from settings; on
            // JobClientDetails this is a plain auto-property, so clearing it does not affect the
            // save state.
            clientDetails.SelectedCustomerUid = "";
        }

        #endregion Operations
    }
}
