/*
 * Receives the exceptions that reach the application unhandled and passes them to the program's
 * exception handler, which logs them and tells the user.
 */
using System;
using LorlaLia.Handlers;

namespace LorlaLia
{
    public interface IGlobalExceptionHandler
    {
        void Handle(Exception exception);
    }

    public class GlobalExceptionHandler : IGlobalExceptionHandler
    {
        private readonly IExceptionHandler _exceptionHandler;

        public GlobalExceptionHandler(IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
        }

        public void Handle(Exception exception)
        {
            _exceptionHandler.HandleException(exception);
        }
    }
}
