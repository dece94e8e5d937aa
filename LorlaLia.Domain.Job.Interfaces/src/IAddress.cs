/*
 * Mutable address contract; all seven fields, the GPS coordinate included, are typed as plain
 * settable strings.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IAddress
    {
        string Address1 { get; set; }
        string Address2 { get; set; }
        string AreaName { get; set; }
        string AreaCode { get; set; }
        string Province { get; set; }
        string Country { get; set; }
        string GPSCoord { get; set; }
    }
}
