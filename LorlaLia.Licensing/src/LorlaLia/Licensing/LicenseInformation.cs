/*
 * Holds an immutable snapshot of licence details. CryptoLicenseManager builds it after each status
 * refresh, and LicenseNotifier reads it to decide its warnings. The constructor sets every value
 * once, and a read-only property exposes each one.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using LogicNP.CryptoLicensing;
using LorlaLia.Licensing.Interfaces;

namespace LorlaLia.Licensing
{
	public class LicenseInformation : ILicenseInformation
	{
		/// <summary>
		/// Stores the arguments as given, without checks. For the community edition
		/// CryptoLicenseManager passes empty strings, DateTime.MinValue and a black brush. For a
		/// licensed code it passes a green brush and the parsed user data, and any part of that
		/// data may be null.
		/// </summary>
		public LicenseInformation( string productName, string userName, string userEmail, string userCompany, string licenseNumber, DateTime expiryDate, SolidColorBrush color,
		                           bool isBusinessEditionActive, LicenseStatus activationStatus, string machineCode, string statusInformation )
		{
			this.productName = productName;
			this.userName = userName;
			this.userEmail = userEmail;
			this.userCompany = userCompany;
			this.licenseNumber = licenseNumber;
			this.expiryDate = expiryDate;
			this.color = color;
			this.isBusinessEditionActive = isBusinessEditionActive;
			this.activationStatus = activationStatus;
			this.machineCode = machineCode;
			this.statusInformation = statusInformation;
		}

		public string ProductName
		{
			get
			{
				return this.productName;
			}
		}

		public SolidColorBrush Color
		{
			get
			{
				return this.color;
			}
		}

		public string UserName
		{
			get
			{
				return this.userName;
			}
		}

		public string UserEmail
		{
			get
			{
				return this.userEmail;
			}
		}

		public string UserCompany
		{
			get
			{
				return this.userCompany;
			}
		}

		public string LicenseNumber
		{
			get
			{
				return this.licenseNumber;
			}
		}

		/// <summary>
		/// DateTime.MinValue when no licence is held; LicenseNotifier subtracts DateTime.Now from
		/// this value to measure the days left.
		/// </summary>
		public DateTime ExpiryDate
		{
			get
			{
				return this.expiryDate;
			}
		}

		/// <summary>
		/// True only when the status was Valid at build time; an expired licence keeps the
		/// professional details but reports false here.
		/// </summary>
		public bool IsBusinessEditionActive
		{
			get
			{
				return this.isBusinessEditionActive;
			}
		}

		public LicenseStatus ActivationStatus
		{
			get
			{
				return this.activationStatus;
			}
		}

		public string MachineCode
		{
			get
			{
				return this.machineCode;
			}
		}

		/// <summary>
		/// Localised message chosen from ActivationStatus when the snapshot was built.
		/// </summary>
		public string StatusInformation
		{
			get
			{
				return this.statusInformation;
			}
		}

		/// <summary>
		/// Hidden from the debugger so the watch windows show each value only once, through its
		/// property.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly string productName;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly SolidColorBrush color;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly string userName;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly string userEmail;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly string userCompany;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly string licenseNumber;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly DateTime expiryDate;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly bool isBusinessEditionActive;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly LicenseStatus activationStatus;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly string machineCode;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private readonly string statusInformation;
	}
}
