/*
 * Only signatures are declared, so nothing here enforces calling Start first or pairing feature
 * starts with stops; that is left to implementations.
 */
using System;
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface ILorlaLiaAnalytics
    {
        void TrackException(Exception exception, string contextMessage);
        void TrackFeatureValue(string featureName, long trackedValue);
        void TrackFeature(string featureName);
        void Start();
        void Stop();
        /// <summary>
        /// Start and stop calls carry only the feature name, so a stop can match its start only by
        /// the same string.
        /// </summary>
        void TrackFeatureStart(string featureName);
        void TrackFeatureStop(string featureName);
        void TrackEvent(string eventName, string value = null);
        void TrackEvent(string eventName, long value);
        void TrackEvent(string eventName, IDictionary<string, string> properties, string value);
        void TrackPageView(string page);
    }
}
