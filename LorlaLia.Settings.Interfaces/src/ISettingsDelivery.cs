/*
 * Holds delivery defaults used at startup: the address parts and GPS coordinate as strings, and
 * the delivery charge as a decimal.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsDelivery
    {
        string StartupDeliveryAddress1 { get; set; }
        string StartupDeliveryAddress2 { get; set; }
        string StartupDeliveryAreaName { get; set; }
        string StartupDeliveryAreaCode { get; set; }
        string StartupDeliveryProvince { get; set; }
        string StartupDeliveryCountry { get; set; }
        string StartupDeliveryGPSCoord { get; set; }
        /// <summary>
        /// A decimal holds money amounts without binary floating-point rounding.
        /// </summary>
        decimal StartupDeliveryCharge { get; set; }
    }
}
