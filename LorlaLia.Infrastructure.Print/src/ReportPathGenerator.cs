/*
 * Builds a PDF file path in the application's reports folder by appending a new GUID to the report
 * name, so printing the same report twice gives two different files.
 */
using System;
using System.IO;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure.Print
{
	public class ReportPathGenerator : IReportPathGenerator
	{
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

		public ReportPathGenerator(ILorlaLiaEnvironment lorlaLiaEnvironment)
		{
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
		}
		
		public string GenerateFilenameWithPath(string reportName)
		{
			// No separator is added, so "Cuts" becomes "Cuts" followed directly by the
			// 36-character GUID.
			var reportFileName = reportName + GetFileBaseName();
			var path = Path.Combine(_lorlaLiaEnvironment.ApplicationReportsPath, reportFileName + Constants.ReplacementStrings.Pdf);

			return path;
		}

		private static string GetFileBaseName()
		{
			return System.Guid.NewGuid().ToString();
		}
	}
}
