/*
 * Holds one license's details as read-only values: who it is registered to, the product name and
 * edition flag, expiry, activation status, machine code, a status text, a subscription id and a
 * WPF brush for showing it. The constructor is the only place values are set, and
 * LicensingInformationVerifier reads ProductName, IsBusinessEditionActive and ActivationStatus
 * from it to decide validity.
 */
using LogicNP.CryptoLicensing;
using LorlaLia.Licensing.Interfaces;
using System;
using System.Windows.Media;

namespace Licensing
{
    public sealed class LicenseInformation : ILicenseInformation
    {
        /// <summary>
        /// No argument is checked, so nulls, empty strings or a default DateTime are stored exactly
        /// as passed.
        /// </summary>
        public LicenseInformation(string productName,
                       string userName,
                       string userEmail,
                       string userCompany,
                       string licenseNumber,                       
                       DateTime expiryDate,
                       SolidColorBrush color,
                       bool isBusinessEditionActive,
                       LicenseStatus activationStatus,
                       string machineCode,
                       string statusInformation,
                       string subscriptionId)
        {
            ProductName = productName;
            Color = color;
            UserName = userName;
            UserEmail = userEmail;
            UserCompany = userCompany;
            LicenseNumber = licenseNumber;
            ExpiryDate = expiryDate;
            IsBusinessEditionActive = isBusinessEditionActive;
            ActivationStatus = activationStatus;
            MachineCode = machineCode;
            StatusInformation = statusInformation;
            SubscriptionId = subscriptionId;
        }

        public string ProductName { get; }

        public SolidColorBrush Color { get; }

        public string UserName { get; }

        public string UserEmail { get; }

        public string UserCompany { get; }

        public string LicenseNumber { get; }

        public DateTime ExpiryDate { get; }

        /// <summary>
        /// When true, LicensingInformationVerifier.IsValid accepts seven more product names and one
        /// more status string than when false.
        /// </summary>
        public bool IsBusinessEditionActive { get; }

        /// <summary>
        /// The verifier compares this enum's ToString() name against its string list, so renaming a
        /// LicenseStatus member changes which licenses pass.
        /// </summary>
        public LicenseStatus ActivationStatus { get; }

        public string MachineCode { get; }

        public string StatusInformation { get; }

        public string SubscriptionId { get; }
    }
}
