using System;
using System.Diagnostics;
using LorlaLia.Dialog.Interfaces;
using log4net;

namespace LorlaLia.Handlers
{
    public class ExceptionHandler : IExceptionHandler
    {
        private readonly ILog _log;
        private readonly INotificationDialog _notificationDialog;

        public ExceptionHandler(ILog log, INotificationDialog notificationDialog)
        {
            _log = log;
            _notificationDialog = notificationDialog;
        }

        public void HandleException(Exception exception)
        {
            HandleWithCustomMessage(exception, exception.Message);
        }

        public void HandleQuietly(Exception exception)
        {
            _log.Warn(exception.Message, exception);
        }

        public void HandleWithCustomMessage(Exception exception, string message)
        {
            _log.Error(message, exception);
            _notificationDialog.ShowError(message);
        }

        public void HandleWithLogging(Exception exception)
        {
            _log.Error(exception.Message, exception);
        }

        public void HandleWithMessage(Exception exception, string message)
        {
            HandleWithCustomMessage(exception, message);
        }

        public void HandleWithTracing(Exception exception)
        {
            Trace.TraceError(exception.ToString());
            HandleWithLogging(exception);
        }
    }
}
