using System;

namespace LorlaLia.Handlers
{
    public interface IExceptionHandler
    {
        void HandleException(Exception exception);
        void HandleQuietly(Exception exception);
        void HandleWithCustomMessage(Exception exception, string message);
        void HandleWithLogging(Exception exception);
        void HandleWithMessage(Exception exception, string message);
        void HandleWithTracing(Exception exception);
    }
}
