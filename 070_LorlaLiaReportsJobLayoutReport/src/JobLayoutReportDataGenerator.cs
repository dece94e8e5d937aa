using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Reports.JobLayoutReport
{
	/// <summary>
	/// Builds the header lines and the cutting-list table text for a single layout. Job-wide
	/// figures are read from the processed results holder.
	/// </summary>
	public class JobLayoutReportDataGenerator : IJobLayoutReportDataGenerator
	{
		private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
		private readonly IConvertMeasurementToText _convertMeasurementToText;
		private readonly PanelSignatureGeneratorAbstractFactory _panelSignatureGeneratorAbstractFactory;

		public JobLayoutReportDataGenerator(IProcessedJobResultsHolder processedJobResultsHolder, IConvertMeasurementToText convertMeasurementToText)
		{
			_processedJobResultsHolder = processedJobResultsHolder;
			_convertMeasurementToText = convertMeasurementToText;
			_panelSignatureGeneratorAbstractFactory = new PanelSignatureGeneratorAbstractFactory();
		}

		public HeaderData GetHeaderData(IJob job, IUniqueOptimizedSheet currentLayout, IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator)
		{
			var piecePerSheetText = uniqueLayoutDisplayGenerator.GetLayoutNumbers(_processedJobResultsHolder?.UniqueSheets, currentLayout);
			// Unlike the job-level waste below, nesting loss uses the current layout's own unit
			// value. When the layout or its statistics are missing, 704 is used instead, and the
			// job value falls back to 712.
			var unitOfMeasurement = currentLayout?.UsageStatistics?.UnitOfMeasurement ?? 704;
			var unitOfMeasurementOfJob = _processedJobResultsHolder?.UsageStatistics?.UnitOfMeasurement ?? 712;
			//Job name
			var jobNameHeader = Resources.ParagraphJobReport.JobName;
			var jobNameSep = Resources.GeneralStrings.Seperator;
			var jobNameFirstCharNumber = Resources.GeneralStrings.Tab;
			var jobName = job?.Details?.JobName;
			var jobNameText = jobNameHeader + jobNameSep + jobNameFirstCharNumber + jobName;
			//Client name
			var clientNameHeader = Resources.ParagraphJobReport.ClientName;
			var clientNameSep = Resources.GeneralStrings.Seperator;
			var clientNameFirstCharNumber = Resources.GeneralStrings.Tab;
			var clientName = job?.ClientDetails?.ClientName;
			var clientNameText = clientNameHeader + clientNameSep + clientNameFirstCharNumber + clientName;
			//Job DeadLine
			var deadLineNameHeader = Resources.ParagraphJobReport.DeadLine;
			var deadLineNameSep = Resources.GeneralStrings.Seperator;
			var deadLineNameFirstCharNumber = Resources.GeneralStrings.Tab;
			// Deadline is converted with the current culture's short date pattern. A missing job
			// or missing details yields null, which appends as empty text.
			var deadlineName = job?.Details?.Deadline.ToShortDateString();
			var deadLineNameText = deadLineNameHeader + deadLineNameSep + deadLineNameFirstCharNumber + deadlineName;
			//Layout number
			var layoutNumberHeader = Resources.ParagraphLayoutReport.LayoutNo;
			var layoutNumberSep = Resources.GeneralStrings.Seperator;
			var layoutNumberFirstCharNumber = Resources.GeneralStrings.Tab;
			// Interpolating a null value produces an empty string, so a missing layout shows only
			// the header, separator and tab.
			var layoutNumberName = $"{currentLayout?.Number}";
			var layoutNumberText = layoutNumberHeader + layoutNumberSep + layoutNumberFirstCharNumber + layoutNumberName;
			//Total Sheets
			var totalSheetsHeader = Resources.ParagraphLayoutReport.TotalSheets;
			var totalSheetsSep = Resources.GeneralStrings.Seperator;
			var totalSheetsFirstCharNumber = Resources.GeneralStrings.Tab;
			var totalSheetsName = $"{_processedJobResultsHolder?.UsageStatistics?.SheetCount}";
			var totalSheetsText = totalSheetsHeader + totalSheetsSep + totalSheetsFirstCharNumber + totalSheetsName;
			//Client Reference
			var clientReferenceHeader = Resources.ParagraphJobReport.ClientReference;
			var clientReferenceSep = Resources.GeneralStrings.Seperator;
			var clientReferenceFirstCharNumber = Resources.GeneralStrings.Tab;
			var clientReferenceName = job?.ClientDetails?.ClientReference;
			var clientReferenceText = clientReferenceHeader + clientReferenceSep + clientReferenceFirstCharNumber + clientReferenceName;
			//Panel Count
			var panelCountHeader = Resources.ParagraphLayoutReport.PanelCount;
			var panelCountSep = Resources.GeneralStrings.Seperator;
			var panelCountFirstCharNumber = Resources.GeneralStrings.Tab;
			// Count() enumerates the panel sequence each time this header is built.
			var panelCountName = $"{currentLayout?.OptimizedPanels?.Count()}";
			var panelCountText = panelCountHeader + panelCountSep + panelCountFirstCharNumber + panelCountName;
			//Unique Layouts
			var uniqueLayoutsHeader = Resources.ParagraphJobReport.UniqueLayouts;
			var uniqueLayoutsSep = Resources.GeneralStrings.Seperator;
			var uniqueLayoutsFirstCharNumber = Resources.GeneralStrings.Tab;
			var uniqueLayoutsName = $"{_processedJobResultsHolder?.UsageStatistics?.UniqueSheetCount}";
			var uniqueLayoutsText = uniqueLayoutsHeader + uniqueLayoutsSep + uniqueLayoutsFirstCharNumber + uniqueLayoutsName;
			//Contact name
			var contactNameHeader = Resources.ParagraphJobReport.ContactName;
			var contactNameSep = Resources.GeneralStrings.Seperator;
			var contactNameFirstCharNumber = Resources.GeneralStrings.Tab;
			var contactName = job?.ClientDetails?.ContactName;
			var contactNameText = contactNameHeader + contactNameSep + contactNameFirstCharNumber + contactName;
			//Nesting Yield
			var nestingYieldHeader = Resources.ParagraphJobReport.NestingYield;
			var nestingYieldSep = Resources.GeneralStrings.Seperator;
			var nestingYieldFirstCharNumber = Resources.GeneralStrings.Tab;
			// Yield is treated as a fraction, so 0.85 shows as 85%. The product is formatted with
			// default culture formatting and no rounding, so long decimals can appear. A null
			// yield shows just "%".
			var nestingYieldName = $@"{currentLayout?.UsageStatistics?.Yield * 100}" + @"%";
			var nestingYieldText = nestingYieldHeader + nestingYieldSep + nestingYieldFirstCharNumber + nestingYieldName;
			//Average Yield
			var averageYieldHeader = Resources.ParagraphJobReport.AverageYield;
			var averageYieldSep = Resources.GeneralStrings.Seperator;
			var averageYieldFirstCharNumber = Resources.GeneralStrings.Tab;
			var averageYieldName = $@"{_processedJobResultsHolder?.UsageStatistics?.Yield * 100}" + @"%";
			var averageYieldText = averageYieldHeader + averageYieldSep + averageYieldFirstCharNumber + averageYieldName;
			//Contact phone
			var contactPhoneHeader = Resources.ParagraphJobReport.ContactPhone;
			var contactPhoneSep = Resources.GeneralStrings.Seperator;
			var contactPhoneFirstCharNumber = Resources.GeneralStrings.Tab;
			var contactPhone = job?.ClientDetails?.ContactPhone;
			var contactPhoneText = contactPhoneHeader + contactPhoneSep + contactPhoneFirstCharNumber + contactPhone;
			//Nesting Loss
			var nestingLossHeader = Resources.ParagraphJobReport.NestingLoss;
			var nestingLossSep = Resources.GeneralStrings.Seperator;
			var nestingLossFirstCharNumber = Resources.GeneralStrings.Tab;
			// This text comes from converting the unit-of-measurement value with the measurement
			// converter, not from a loss figure.
			var nestingLossName = _convertMeasurementToText.GetUnitOfMeasurementAsText(unitOfMeasurement);
			var nestingLossText = nestingLossHeader + nestingLossSep + nestingLossFirstCharNumber + nestingLossName;
			//Waste
			var wasteHeader = Resources.ParagraphJobReport.Waste;
			var wasteSep = Resources.GeneralStrings.Seperator;
			var wasteFirstCharNumber = Resources.GeneralStrings.Tab;
			var wasteName = _convertMeasurementToText.GetUnitOfMeasurementAsText(unitOfMeasurementOfJob);
			var wasteText = wasteHeader + wasteSep + wasteFirstCharNumber + wasteName;

			// The argument order must match the HeaderData constructor's parameter order, because
			// every argument is a string and a swap would still compile.
			return new HeaderData(piecePerSheetText,
				jobNameText,
				clientNameText,
				deadLineNameText,
				layoutNumberText,
				totalSheetsText,
				clientReferenceText,
				panelCountText,
				uniqueLayoutsText,
				contactNameText,
				nestingYieldText,
				averageYieldText,
				contactPhoneText,
				nestingLossText,
				wasteText);
		}

		public CuttingListTable GetCuttingListTable(IUniqueOptimizedSheet sheet, string materialUid, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			// The sheet must be non-null. Its panels are grouped in enumeration order, which sets
			// the row order of the table.
			var u = sheet.OptimizedPanels;
			var currentMaterial = GetCurrentSheetMaterial(materialUid);
			var materials = u;
			var isMaterialKerfAware = currentMaterial?.IsSheetKerfAware;
			var grouped = GroupOptimizedPanels(materials, isMaterialKerfAware);
			// When no material matches, the description is null and the qty header ends with the
			// separator followed by nothing.
			var description = currentMaterial != null ? currentMaterial.Description : null;
			var qtyText = Resources.ReportMaterial.CuttingListQty + Resources.GeneralStrings.Seperator + (currentMaterial != null ? currentMaterial.Name : null);
			var trimDiscriminator = Resources.ReportMaterial.TrimDiscriminator;
			var rowsData = GetRowsData(grouped, optimizationRenderSettingsGeneral);
			return new CuttingListTable(description, qtyText, trimDiscriminator, rowsData);
		}

		/// <summary>
		/// Each dictionary entry becomes one row. Entries are visited in the dictionary's own
		/// enumeration order.
		/// </summary>
		private IEnumerable<CuttingListTableRow> GetRowsData(Dictionary<string, GroupedPanelWrapper> grouped, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			var rowsData = new List<CuttingListTableRow>();
			foreach (var groupedOptimizedPanel in grouped)
			{
				var data = groupedOptimizedPanel.Value;
				var signature = GetPanelDescription(data, optimizationRenderSettingsGeneral);
				var actualWidth = data.Panel?.InputPiece?.Width;
				// A missing input piece falls back to 500 for both dimensions rather than failing,
				// so the row still renders with that size.
				var width = actualWidth ?? 500;
				var actualHeight = data.Panel?.InputPiece?.Height;
				var height = actualHeight ?? 500;
				var widthText = _convertMeasurementToText.GetUnitOfMeasurementAsText(width);
				var heightText = _convertMeasurementToText.GetUnitOfMeasurementAsText(height);
				var quantityText = data.Qty.ToString();
				rowsData.Add(new CuttingListTableRow(signature, widthText, heightText, quantityText));
			}
			return rowsData;
		}

		private static string GetPanelDescription(GroupedPanelWrapper groupedPanel, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			var panel = groupedPanel.Panel;
			// The numeric id is the default. It is replaced only when the render settings ask for
			// alphabetic ids.
			var text = panel.Id.ToString();
			var isShowingPanelIdAsLetters = optimizationRenderSettingsGeneral.DisplayPanelID == DisplayPanelIdMode.Alphabetic;
			if (isShowingPanelIdAsLetters)
			{
				text = PanelIdConverter.ToLetters(panel.Id);
			}
			return text;
		}

		private ISheetMaterial GetCurrentSheetMaterial(string materialUid)
		{
			// This dereferences the holder without a null check, while GetHeaderData guards it
			// with ?. here.
			var usedMaterials = _processedJobResultsHolder.UsedMaterials;
			var materialsList = usedMaterials;
			// The match is ordinal and case-sensitive. It returns null when no material has this
			// uid or when the materials list is absent. Callers must cope with a null material.
			var finalSheetMaterial = materialsList?.UMaterials?.FirstOrDefault(material => string.Equals(material.UId, materialUid));
			return finalSheetMaterial;
		}

		private Dictionary<string, GroupedPanelWrapper> GroupOptimizedPanels(IEnumerable<IOptimizedPanel> panels, bool? isKerfAware)
		{
			var groupedOptimizedPanels = new Dictionary<string, GroupedPanelWrapper>();

			// A null kerf flag, which happens when no material matched the uid, is treated as
			// false. That selects the non-kerf-aware signature generator.
			var panelSignatureGenerator = _panelSignatureGeneratorAbstractFactory.Create(isKerfAware.GetValueOrDefault());

			foreach (var optimizedPanel in panels)
			{
				var signature = panelSignatureGenerator.Generate(optimizedPanel);
				if (groupedOptimizedPanels.ContainsKey(signature))
				{
					// Panels with the same signature share one row. The first panel seen stays as
					// the group's representative, and only the count grows, so three matching
					// panels give one row with Qty 3.
					groupedOptimizedPanels[signature].Qty += 1;
				}
				else
				{
					groupedOptimizedPanels[signature] = new GroupedPanelWrapper(optimizedPanel, 1);
				}
			}

			return groupedOptimizedPanels;
		}
	}
}
