/*
 * Forwards usage reporting (exceptions, feature counts, feature values and timed features) to one
 * EQATEC analytics monitor, so callers depend only on ILorlaLiaAnalytics. The monitor is static and
 * shared by every instance, so starting or stopping reporting through any instance affects all of
 * them.
 */
using System;
using System.Collections.Generic;
using EQATEC.Analytics.Monitor;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{

    public class LorlaLiaAnalytics : ILorlaLiaAnalytics
    {

        public LorlaLiaAnalytics()
        {
        }

        /// <summary>
        /// Created once, when the type is first initialized, from the product id passed to the
        /// factory.
        /// </summary>
        private static readonly IAnalyticsMonitor _analyticsMonitorLorlaLia = AnalyticsMonitorFactory.CreateMonitor("YOUR_ANALYTICS_PRODUCT_ID");
        public void TrackException(Exception exception, string contextMessage)
        {
            _analyticsMonitorLorlaLia.TrackException(exception, contextMessage);
        }
        public void TrackFeatureValue(string featureName, long trackedValue)
        {
            _analyticsMonitorLorlaLia.TrackFeatureValue(featureName, trackedValue);
        }
        public void TrackFeature(string featureName)
        {
            _analyticsMonitorLorlaLia.TrackFeature(featureName);
        }
        public void Start()
        {
            _analyticsMonitorLorlaLia.Start();
        }
        public void Stop()
        {
            _analyticsMonitorLorlaLia.Stop();
        }
        public void TrackFeatureStart(string featureName)
        {
            _analyticsMonitorLorlaLia.TrackFeatureStart(featureName);
        }
        public void TrackFeatureStop(string featureName)
        {
            _analyticsMonitorLorlaLia.TrackFeatureStop(featureName);
        }
        /// <summary>
        /// Events map onto features named "event.value", the monitor's category form.
        /// </summary>
        public void TrackEvent(string eventName, string value = null)
        {
            _analyticsMonitorLorlaLia.TrackFeature(value == null ? eventName : eventName + "." + value);
        }
        public void TrackEvent(string eventName, long value)
        {
            _analyticsMonitorLorlaLia.TrackFeatureValue(eventName, value);
        }
        public void TrackEvent(string eventName, IDictionary<string, string> properties, string value)
        {
            foreach (var property in properties)
            {
                TrackEvent(eventName + "." + property.Key, property.Value);
            }
        }
        public void TrackPageView(string page)
        {
            _analyticsMonitorLorlaLia.TrackFeature(page);
        }
    }
}
