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
            var industryTypes = _settingsIndustryTypes;
            var flags = new Dictionary<string, bool>
            {
                { "CabinetMaking", industryTypes.CabinetMaking },
                { "ShopFitting", industryTypes.ShopFitting },
                { "Kitchens", industryTypes.Kitchens },
                { "Manufacturer", industryTypes.Manufacturer },
                { "CutAndEdgeSupplier", industryTypes.CutAndEdgeSupplier },
                { "GraniteSupplier", industryTypes.GraniteSupplier },
                { "GlassSupplier", industryTypes.GlassSupplier },
                { "MetalFabricator", industryTypes.MetalFabricator },
                { "Hobbyist", industryTypes.Hobbyist },
                { "WindowsDoorsFacades", industryTypes.WindowsDoorsFacades },
                { "Other", industryTypes.Other },
                { "OptedOut", industryTypes.OptedOut }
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
