/*
 * Runs an action and, if it throws, passes the exception with a chosen message to the exception
 * handler instead of letting it propagate.
 */
using System;

using LorlaLia.Handlers;
using LorlaLia.Interfaces;

namespace LorlaLia.Services
{
    public class TryDoIfErrorDisplayMessageService : ITryDoIfErrorDisplayMessageService
    {
        private readonly IExceptionHandler _exceptionHandler;

        public TryDoIfErrorDisplayMessageService(IExceptionHandler exceptionHandler)
        {
            _exceptionHandler = exceptionHandler;
        }

        public void TryDoSomethingIfErrorShowMessageWithException(Action thingToTry, string errorMessage)
        {
            try
            {
                thingToTry();
            }
            catch (Exception exception)
            {
                // The shown text is the message, a line with the Dash resource, then the
                // exception's own message, each on its own line.
                _exceptionHandler.HandleWithCustomMessage(exception, errorMessage + "\n" + Languages.Properties.Resources.Dash + "\n" + exception.Message);
            }
        }

        public void TryDoSomethingIfErrorShowMessage(Action thingToTry, string errorMessage)
        {
            try
            {
                thingToTry();
            }
            catch (Exception exception)
            {
                // Shows only the given message and leaves out the exception text.
                _exceptionHandler.HandleWithCustomMessage(exception, errorMessage);
            }
        }
    }
}
