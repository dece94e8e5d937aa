/*
 * Runs an Action and shows the given error message if it fails; one variant also shows the
 * exception.
 */
using System;

namespace LorlaLia.Interfaces
{
    public interface ITryDoIfErrorDisplayMessageService
    {
        void TryDoSomethingIfErrorShowMessageWithException(Action thingToTry, string errorMessage);
        void TryDoSomethingIfErrorShowMessage(Action thingToTry, string errorMessage);
    }
}
