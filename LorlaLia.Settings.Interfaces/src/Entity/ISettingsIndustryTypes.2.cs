/*
 * Declares read-write settings describing a business: one flag per industry type, an opt-out flag,
 * and a business size held as text.
 */
namespace LorlaLia.Settings.Interfaces.Entity
{
    public interface ISettingsIndustryTypes
    {
        bool CabinetMaking { get; set; }
        bool ShopFitting { get; set; }
        bool Kitchens { get; set; }
        bool Manufacturer { get; set; }
        bool CutAndEdgeSupplier { get; set; }
        bool GraniteSupplier { get; set; }
        bool GlassSupplier { get; set; }
        bool MetalFabricator { get; set; }
        bool Hobbyist { get; set; }
        bool WindowsDoorsFacades { get; set; }
        bool Other { get; set; }
        bool OptedOut { get; set; }
        /// <summary>
        /// The size is a plain string rather than a number or enum, so any text can be stored here.
        /// </summary>
        string SizeOfBusiness { get; set; }
    }
}
