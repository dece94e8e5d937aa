using System;
using System.Windows.Media;
using LogicNP.CryptoLicensing;

namespace LorlaLia.Licensing.Interfaces
{
    public interface ILicenseInformation
    {
        string ProductName { get; }

        SolidColorBrush Color { get; }

        string UserName { get; }

        string UserEmail { get; }

        string UserCompany { get; }

        string LicenseNumber { get; }

        DateTime ExpiryDate { get; }

        bool IsBusinessEditionActive { get; }

        LicenseStatus ActivationStatus { get; }

        string MachineCode { get; }

        string StatusInformation { get; }
    }
}
