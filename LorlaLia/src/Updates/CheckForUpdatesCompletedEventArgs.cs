/*
 * Carries the result of an update check to event handlers: whether the version found is newer than
 * the one last checked, and whether the user started the check.
 */
using System;

using LorlaLia;

using LorlaLia.Updates;

using LorlaLiaCommon;
using LorlaLiaSettings;

namespace LorlaLia.Updates
{
    public class CheckForUpdatesCompletedEventArgs : EventArgs
    {
        private bool isNewerThanLastCheckedVersion;
        private bool userInitiated;

        /// <summary>
        /// Both flags also have public setters, so a handler can change them after the event is
        /// raised.
        /// </summary>
        public CheckForUpdatesCompletedEventArgs(bool isNewerThanLastCheckedVersion, bool userInitiated)
        {
            this.IsNewerThanLastCheckedVersion = isNewerThanLastCheckedVersion;
            this.UserInitiated = userInitiated;
        }

        public bool IsNewerThanLastCheckedVersion
        {
            get { return this.isNewerThanLastCheckedVersion; }
            set { this.isNewerThanLastCheckedVersion = value; }
        }

        public bool UserInitiated
        {
            get { return this.userInitiated; }
            set { this.userInitiated = value; }
        }
    }
}
