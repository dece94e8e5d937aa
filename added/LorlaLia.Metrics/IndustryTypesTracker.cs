using System.Collections.Generic;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Metrics
{
    /// <summary>
    /// Reports each industry flag the user has set, and the size of the business.
    /// </summary>
    public class IndustryTypesTracker : IIndustryTypesTracker, ISizeOfBusinessTracker
    {
        private readonly ISettingsIndustryTypes _settingsIndustryTypes;
        private readonly ILorlaLiaAnalytics _analytics;

        public IndustryTypesTracker(ISettingsIndustryTypes settingsIndustryTypes, ILorlaLiaAnalytics analytics)
        {
            _settingsIndustryTypes = settingsIndustryTypes;
            _analytics = analytics;
        }

        void ISizeOfBusinessTracker.Track()
        {
            _analytics.TrackEvent("SizeOfBusiness", _settingsIndustryTypes.SizeOfBusiness);
        }

        void IIndustryTypesTracker.Track()
        {
            var flags = new Dictionary<string, bool>
            {
                { "CabinetMaking", _settingsIndustryTypes.CabinetMaking },
                { "ShopFitting", _settingsIndustryTypes.ShopFitting },
                { "Kitchens", _settingsIndustryTypes.Kitchens },
                { "Manufacturer", _settingsIndustryTypes.Manufacturer },
                { "CutAndEdgeSupplier", _settingsIndustryTypes.CutAndEdgeSupplier },
                { "GraniteSupplier", _settingsIndustryTypes.GraniteSupplier },
                { "GlassSupplier", _settingsIndustryTypes.GlassSupplier },
                { "MetalFabricator", _settingsIndustryTypes.MetalFabricator },
                { "Hobbyist", _settingsIndustryTypes.Hobbyist },
                { "WindowsDoorsFacades", _settingsIndustryTypes.WindowsDoorsFacades },
                { "Other", _settingsIndustryTypes.Other },
                { "OptedOut", _settingsIndustryTypes.OptedOut }
            };
            foreach (var flag in flags)
            {
                if (flag.Value)
                {
                    _analytics.TrackEvent("IndustryType", flag.Key);
                }
            }
        }
    }
}
