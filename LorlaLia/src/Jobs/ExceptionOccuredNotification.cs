/*
 * Reports an optimization failure in two steps. It first records the failure in analytics, then
 * publishes a Prism DisplayErrorMessageBox event for whichever subscriber shows it to the user.
 */
namespace LorlaLia.Jobs
{
    using System;
    using System.Reflection;

    using Infrastructure.Interfaces;

    using Languages.Properties;

    using Microsoft.Practices.Prism.Events;

    using LorlaLia.EventAggregation;
    using LorlaLia.Interfaces.Jobs;

    public class ExceptionOccuredNotification : IExceptionOccuredNotification
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

        public ExceptionOccuredNotification(IEventAggregator eventAggregator, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            this._lorlaLiaAnalytics = lorlaLiaAnalytics;
            this._eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The analytics label is built at run time from GetType().Name and the current method
        /// name, so here it reads ExceptionOccuredNotification - NotifyException, and a subclass
        /// would show its own name. The published tuple puts the localized ErrorOptimizing heading
        /// and the exception message on separate lines in its first item, and the heading alone in
        /// its second.
        /// </summary>
        public void NotifyException(Exception exception)
        {
            // track exception in analytics
            this._lorlaLiaAnalytics.TrackException(
                exception,
                this.GetType().Name + " - " + MethodBase.GetCurrentMethod().Name);

            // display error to the user
            this._eventAggregator.GetEvent<DisplayErrorMessageBox>()
                .Publish(
                    new Tuple<string, string>(
                        Resources.ErrorOptimizing + Environment.NewLine + exception.Message,
                        Resources.ErrorOptimizing));
        }
    }
}
