/*
 * Loads delivery settings from the registry into the caller's object.
 */
namespace LorlaLia.Settings.Interfaces.Registry
{
    public interface ISettingsDeliveryRegistryLoadRepository
    {
        void LoadFromRegistry(ISettingsDelivery settingsDelivery);
    }
}
