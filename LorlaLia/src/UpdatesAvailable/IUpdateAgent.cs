/*
 * Contract that starts an update check, with results arriving through CheckForUpdatesCompleted.
 */
using System;

namespace LorlaLia.UpdatesAvailable
{
    public interface IUpdateAgent
    {
        event EventHandler<CheckForUpdatesCompletedEventArgs> CheckForUpdatesCompleted;
        void CheckForUpdates();
    }
}
