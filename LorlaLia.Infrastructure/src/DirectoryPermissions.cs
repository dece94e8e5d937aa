/*
 * Grants the Everyone group full control of an existing directory by adding an allow rule to the
 * directory's access control list. Any failure is passed to the injected exception handler rather
 * than rethrown.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class DirectoryPermissions : IDirectoryPermissions
    {
        private readonly IExceptionHandler _ExceptionHandler;

        public DirectoryPermissions(IExceptionHandler exceptionHandler)
        {
            this._ExceptionHandler = exceptionHandler;
        }

        /// <summary>
        /// Does nothing when the path does not exist, so a missing directory is neither created nor
        /// reported.
        /// </summary>
        public void SetDirectoryPermissions(string directoryPath)
        {
            try
            {
                if (Directory.Exists(@directoryPath))
                {
                    var sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    var everyone = (NTAccount)sid.Translate(typeof(NTAccount)); // finds correct name for "Everyone" on other languages os windows
                    DirectorySecurity directorySecurity = Directory.GetAccessControl(@directoryPath);
                    // The rule is added to the current security descriptor, so existing entries
                    // stay in place. The change only applies once SetAccessControl writes the
                    // descriptor back.
                    directorySecurity.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
                    Directory.SetAccessControl(@directoryPath, directorySecurity);
                }
            }
            catch (Exception ex)
            {
                // Errors such as an access denial or a failed translation are handled quietly, so
                // callers cannot tell success from failure.
                _ExceptionHandler.HandleQuietly(ex);
            }
        }
    }
}
