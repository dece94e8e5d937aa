// Stand-in for the EQATEC analytics monitor, which no package source here serves: an analytics service, so every
// call is accepted and nothing is recorded or sent.
using System;

namespace EQATEC.Analytics.Monitor
{
    public interface ITimingScope
    {
    }

    public interface IAnalyticsMonitor
    {
        void Start();
        void Stop();
        void TrackException(Exception exception, string contextMessage);
        void TrackFeature(string featureName);
        void TrackFeatureValue(string featureName, long trackedValue);
        ITimingScope TrackFeatureStart(string featureName);
        TimeSpan TrackFeatureStop(string featureName);
    }

    public static class AnalyticsMonitorFactory
    {
        public static IAnalyticsMonitor CreateMonitor(string productId)
        {
            return new AnalyticsMonitor();
        }

        private sealed class AnalyticsMonitor : IAnalyticsMonitor, ITimingScope
        {
            public void Start()
            {
            }

            public void Stop()
            {
            }

            public void TrackException(Exception exception, string contextMessage)
            {
            }

            public void TrackFeature(string featureName)
            {
            }

            public void TrackFeatureValue(string featureName, long trackedValue)
            {
            }

            public ITimingScope TrackFeatureStart(string featureName)
            {
                return this;
            }

            public TimeSpan TrackFeatureStop(string featureName)
            {
                return TimeSpan.Zero;
            }
        }
    }
}
