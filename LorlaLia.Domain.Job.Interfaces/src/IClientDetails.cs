/*
 * Settable client contact fields, all strings; Address is a single string here, not the structured
 * IAddress that IJob uses for delivery.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IClientDetails
    {
        string Address { get; set; }
        string Cell { get; set; }
        string Email { get; set; }
        string Fax { get; set; }
        string Name { get; set; }
        string Phone { get; set; }
        string VatNumber { get; set; }
        string SelectedCustomerUid { get; set; }
    }
}
