using System.Diagnostics;
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Reports.InvoiceReport
{
	/// <summary>
	/// Holds the finished footer values for the report. It has no setters, so the values are fixed
	/// once built.
	/// </summary>
	public class FooterData
	{
		/// <summary>
		/// Each backing field is hidden in the debugger, so only the matching property appears
		/// there.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly BankingSectionData _bankingSectionData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly TotalsSectionData _totalsSectionData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly string _footerText;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly string _currentDate;

		/// <summary>
		/// Initializes a new instance of the <see cref="FooterData"/> class.
		/// </summary>
		/// <param name="footerText">The footer text.</param>
		/// <param name="currentDate">The current date.</param>
		/// <param name="bankingSectionData">The banking section data.</param>
		/// <param name="totalsSectionData">The totals section data.</param>
		/// --------------------------------------------------------------------
		public FooterData(string footerText, string currentDate,
			BankingSectionData bankingSectionData, TotalsSectionData totalsSectionData)
		{
			// The values are stored as given, with no null checks, so callers must pass the
			// sections they want printed.
			_bankingSectionData = bankingSectionData;
			_totalsSectionData = totalsSectionData;
			_footerText = footerText;
			_currentDate = currentDate;
		}

		public BankingSectionData BankingSectionData
		{
			get { return _bankingSectionData; }
		}

		public TotalsSectionData TotalsSectionData
		{
			get { return _totalsSectionData; }
		}

		public string FooterText
		{
			get { return _footerText; }
		}

		public string CurrentDate
		{
			get { return _currentDate; }
		}
	}
}
