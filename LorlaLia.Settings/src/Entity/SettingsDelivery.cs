/*
 * Holds the default delivery address, area, province, country, coordinates and charge as one
 * settings object behind ISettingsDelivery. The text fields start as null and the charge as zero
 * until assigned.
 */
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsDelivery : ISettingsDelivery
    {
        public SettingsDelivery()
        {
        }

        public string StartupDeliveryAddress1
        {
            get;
            set;
        }

        public string StartupDeliveryAddress2
        {
            get;
            set;
        }

        public string StartupDeliveryAreaName
        {
            get;
            set;
        }

        public string StartupDeliveryAreaCode
        {
            get;
            set;
        }

        public string StartupDeliveryProvince
        {
            get;
            set;
        }

        public string StartupDeliveryCountry
        {
            get;
            set;
        }

        public string StartupDeliveryGPSCoord
        {
            get;
            set;
        }

        /// <summary>
        /// No range check is applied, so a zero or negative charge is stored as given.
        /// </summary>
        public decimal StartupDeliveryCharge
        {
            get;
            set;
        }

    }
}
