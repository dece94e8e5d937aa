/*
 * Exposes the input item list report to MEF as an IReportType. The container passes IReportDetails
 * to the importing constructor. Its page, margin, header, footer, text, PDF cell, table and font
 * services go to an Input report, together with a new data generator that groups input items.
 */
using System.ComponentModel.Composition;
using LorlaLia.InputItems;
using LorlaLia.Languages.Properties;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.ReportsInputReport
{	
	[Export(typeof(IReportType))]
	public class InputReport : IReportType
	{	
		[ImportingConstructor]
	    public InputReport(IReportDetails reportDetails)
		{
			// The report is built once, here, and its private setter means no caller can replace
			// it afterwards.
			Report = new Input(
								reportDetails.Job,
								reportDetails.PageSizeFactory,
								reportDetails.PageMarginFactory,
								reportDetails.ReportSectionHeaderBuilder,
								reportDetails.ReportSectionFooterBuilder,
								reportDetails.RightToLeftText,
								reportDetails.PhraseFactory,
								reportDetails.PdfCellFactory,
								reportDetails.PdfTableFactory,
								reportDetails.PdfCellExtensions,
								reportDetails.ArialFontFactory,
								new InputReportDataGenerator(new InputItemReportGroupingFactory())
								);
	    }

		public string Name { get { return Resources.InputItemList; } }
		public string TrackingName { get { return "InputReport"; } }
		/// <summary>
		/// Always true, so this report is offered without any condition.
		/// </summary>
		public bool IsAvailable { get { return true; } }

		int _copies;
		public int Copies { get { return _copies; } set { _copies = value; } }

		ReportCategory _category;
		public ReportCategory Category { get { return _category; } private set { _category = value; } } 

		IReport _report;			
		public IReport Report { get { return _report; } private set { _report = value; } } 
	}
}
