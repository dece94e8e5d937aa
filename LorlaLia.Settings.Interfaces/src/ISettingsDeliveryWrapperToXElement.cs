namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsDeliveryWrapperToXElement : ISettingsWrapperToXElement
    {
    }
}
