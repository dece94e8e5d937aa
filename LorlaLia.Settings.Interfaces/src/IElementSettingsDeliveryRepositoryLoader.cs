/*
 * Reads the delivery settings section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsDeliveryRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
