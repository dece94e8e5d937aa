// Stand-in for the CryptoLicensing library, which no package source here serves: a licence check and licence
// server, so it always refuses. No key validates, nothing is activated, updated or stored, no key is made, no
// server is contacted, and nothing here can be switched to a valid status.
using System;
using System.Security.Cryptography;
using System.Text;

namespace LogicNP.CryptoLicensing
{
    public enum LicenseStatus
    {
        InValid,
        Valid,
        Expired,
        SignatureInvalid,
        DateRollbackDetected,
        Deactivated,
        ActivationFailed,
        Busy,
        TRIAL_LICENSE,
        VALID_LICENSE
    }

    public enum LicenseStorageMode
    {
        ToFile
    }

    public class CryptoLicense
    {
        public CryptoLicense(LicenseStorageMode storageMode, string validationKey)
        {
        }

        public string LicenseCode { get; set; } = "";

        public string LicenseKey
        {
            get { return LicenseCode; }
            set { LicenseCode = value; }
        }

        public string LicenseServiceURL { get; set; }

        public string LicensingSite { get; set; }

        public string ActivationContext { get; set; }

        /// <summary>
        /// Every code, stored or entered, is refused, so the status is invalid whatever was set.
        /// </summary>
        public LicenseStatus Status => LicenseStatus.InValid;

        public string UserData => "";

        public long ID => 0;

        public DateTime DateExpires => DateTime.MinValue;

        public DateTime DateLastUsed => DateTime.MinValue;

        public int MaxActivations => 0;

        public bool HasMaxActivations => false;

        public int MaxNumberOfMachineActivations => 0;

        public bool MaxLicenseActivationsReached => false;

        public string LicenseActivationData => "";

        /// <summary>
        /// Nothing is ever stored, so there is nothing to load, save or remove.
        /// </summary>
        public bool Load() => false;

        public bool Save() => false;

        public bool Remove() => false;

        public void ResetStatus()
        {
        }

        /// <summary>
        /// No server is contacted: the update fails and the status stays invalid.
        /// </summary>
        public bool UpdateLicense(string data) => false;

        public string Deactivate() => "";

        public string DeactivateLocally() => "";

        public string GetActivationFailureMessage() => "The licence was refused: no licensing service is available.";

        public Exception GetStatusException(LicenseStatus status)
        {
            return new InvalidOperationException("The licence was refused (status " + status + ").");
        }

        /// <summary>
        /// Identifies this machine by a hash of its name.
        /// </summary>
        public string GetLocalMachineCodeAsString()
        {
            using (var sha256 = SHA256.Create())
            {
                byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToBase64String(hash, 0, 12);
            }
        }
    }
}
