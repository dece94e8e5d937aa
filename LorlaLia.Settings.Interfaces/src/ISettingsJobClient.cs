/*
 * Holds default client details for new jobs, all as strings: name, VAT number, address, cell,
 * phone, fax and email.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsJobClient
    {
        string StartupClientName { get; set; }
        string StartupClientVatNumber { get; set; }
        string StartupClientAddress { get; set; }
        string StartupClientCell { get; set; }
        string StartupClientPhone { get; set; }
        string StartupClientFax { get; set; }
        string StartupClientEmail { get; set; }
    }
}
