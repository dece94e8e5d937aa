/*
 * Identity every material shares: UID, name, import code and supplier website.
 */
namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMaterial
    {
        string UID { get; set; }
        string Name { get; set; }
        string ImportCode { get; set; }
        string SupplierWebsite { get; set; }
    }
}
