/*
 * Single-method contract that hands an Exception object to whatever implements it.
 */
using System;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IExceptionOccuredNotification
    {
        void NotifyException(Exception exception);
    }
}
