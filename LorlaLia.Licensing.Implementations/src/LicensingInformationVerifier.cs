/*
 * Accepts a license only when both its product name and the name of its activation status appear
 * in fixed allow-lists, and picks the wider pair of lists when the business edition flag is set.
 */
using LogicNP.CryptoLicensing;
using LorlaLia.Licensing.Interfaces;
using System;

namespace Licensing
{
    public sealed class LicensingInformationVerifier : ILicensingInformationVerifier
    {
        public bool IsValid(ILicenseInformation licenseInformation)
        {
            // Example: ProductName "EDITION_3" passes with IsBusinessEditionActive true but fails
            // with it false, because only the first list contains it.
            var activatedProductNames = (licenseInformation.IsBusinessEditionActive) ?
                                            new[] {"EDITION_1", "EDITION_2", "EDITION_3", "EDITION_4", "EDITION_5", "EDITION_6", "EDITION_7", "BUSINESS_EDITION", "PRO_EDITION", "", "BASIC_EDITION"} :
                                            new[] {"BUSINESS_EDITION", "PRO_EDITION", "", "BASIC_EDITION"};

            var activatedLicenseStatusValues = (licenseInformation.IsBusinessEditionActive) ?
                new[] { "VALID_LICENSE", "TRIAL_LICENSE", "" } :
                new[] { "VALID_LICENSE", "TRIAL_LICENSE" };
            
           
            // Matching is exact and case-sensitive; a null ProductName matches no entry and fails.
            var validName = Array.Exists(activatedProductNames, s => s == licenseInformation.ProductName);

            // ToString() gives the enum member's name, or its number for an undefined value, which
            // matches no entry.
            var validStatus = Array.Exists(activatedLicenseStatusValues, s => s == licenseInformation.ActivationStatus.ToString());

            return (validName && validStatus);
        }
    }
}
