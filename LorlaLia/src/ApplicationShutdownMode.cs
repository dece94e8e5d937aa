/*
 * Switches the running WPF application between exiting when its main window closes and exiting
 * only on an explicit shutdown call. Both public switches share one private setter, which swallows
 * and logs any failure.
 */
using log4net;
using LorlaLia.Interfaces;
using System;
using System.Windows;

namespace LorlaLia
{
    public class ApplicationShutdownMode : IApplicationShutdownMode
    {
        readonly ILog _logger;

        public ApplicationShutdownMode(ILog logger)
        {
            _logger = logger;
        }

        public void MakeShutdownModeOnMainWindowClose()
        {
            SetShutDownMode(ShutdownMode.OnMainWindowClose);
        }

        public void MakeShutdownModeExplicit()
        {
            SetShutDownMode(ShutdownMode.OnExplicitShutdown);
        }

        void SetShutDownMode(ShutdownMode mode)
        {
            try
            {
                // Does nothing when no Application object exists or when the mode already matches,
                // so repeated calls change nothing.
                if (Application.Current != null && Application.Current.ShutdownMode != mode)
                {
                    Application.Current.ShutdownMode = mode;
                }
            }
            catch(Exception e)
            {
               // The exception is logged at debug level and not rethrown, so callers of either
               // switch never receive it.
               _logger.Debug("Failed to set the shutdown mode to " + mode.ToString(), e);
            }
        }

        public bool IsShutdownModeWhenMainWindowIsClosedDisabled()
        {
            return Application.Current.ShutdownMode != ShutdownMode.OnMainWindowClose;
        }
    }
}
