/*
 * Builds the text for a job layout report: a header of labelled fields about the job, its client
 * and one optimized sheet layout, plus a cutting-list table for that sheet. Each header field is a
 * resource label, a separator, a tab and a value. Values are read null-conditionally, so missing
 * job, client or statistics data yields an empty value rather than an exception. The cutting list
 * finds the sheet's material by uid in the processed results, picks a signature generator from the
 * material's grain flag, and merges identical panels into counted groups. Each group becomes a row
 * of symbol, height, width and quantity text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Core.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender;
using Resources = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.Reports.JobLayoutReport
{
	public class JobLayoutReportDataGenerator : IJobLayoutReportDataGenerator
	{
		private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
		private readonly IConvertMeasurementToText _convertMeasurementToText;
		/// <summary>
		/// The factory is created by the constructor rather than injected, so every instance builds
		/// its own signature generators.
		/// </summary>
		private readonly PanelSignatureGeneratorAbstractFactory _panelSignatureGeneratorAbstractFactory;

		public JobLayoutReportDataGenerator(IProcessedJobResultsHolder processedJobResultsHolder, IConvertMeasurementToText convertMeasurementToText)
		{
			_processedJobResultsHolder = processedJobResultsHolder;
			_convertMeasurementToText = convertMeasurementToText;
			_panelSignatureGeneratorAbstractFactory = new PanelSignatureGeneratorAbstractFactory();
		}

		/// <summary>
		/// Returns fifteen ready-to-print strings. The first comes from the display generator,
		/// which is given all unique sheets of the processed job together with the current layout.
		/// The rest are built one label at a time below. Sheet-level values come from currentLayout
		/// and job-level totals from the results holder.
		/// </summary>
		public HeaderData GetHeaderData(IJob job, IUniqueOptimizedSheet currentLayout, IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator)
		{
			var piecePerSheetText = uniqueLayoutDisplayGenerator.Generate(_processedJobResultsHolder?.UniqueOptimizedSheets, currentLayout);
			// If the layout or its statistics are missing, the cut length falls back to a fixed
			// literal instead of null. This keeps the measurement conversion further down from
			// receiving a missing value. The job-level value on the next line does the same.
			var unitOfMeasurement = currentLayout?.UsageStatistics?.CutLength ?? 704;
			var unitOfMeasurementOfJob = _processedJobResultsHolder?.UsageStatistics?.CutLength ?? 712;
			//Job name
			var jobNameHeader = Resources.JobReference;
			var jobNameSep = Resources.Separator;
			var jobNameFirstCharNumber = Resources.Tab;
			var jobName = job?.Details?.Reference;
			var jobNameText = jobNameHeader + jobNameSep + jobNameFirstCharNumber + jobName;
			//Client name
			var clientNameHeader = Resources.ClientName;
			var clientNameSep = Resources.Separator;
			var clientNameFirstCharNumber = Resources.Tab;
			var clientName = job?.Client?.Name;
			var clientNameText = clientNameHeader + clientNameSep + clientNameFirstCharNumber + clientName;
			//Job DeadLine
			var deadLineNameHeader = Resources.DateRequired;
			var deadLineNameSep = Resources.Separator;
			var deadLineNameFirstCharNumber = Resources.Tab;
			// The null-conditional chain skips the date formatting when job or Details is null,
			// leaving the value empty. When it does run, the short date format follows the current
			// culture.
			var deadlineName = job?.Details?.DateRequired.ToShortDateString();
			var deadLineNameText = deadLineNameHeader + deadLineNameSep + deadLineNameFirstCharNumber + deadlineName;
			//Layout number
			var layoutNumberHeader = Resources.Occurances;
			var layoutNumberSep = Resources.Separator;
			var layoutNumberFirstCharNumber = Resources.Tab;
			var layoutNumberName = $"{currentLayout?.Occurances}";
			var layoutNumberText = layoutNumberHeader + layoutNumberSep + layoutNumberFirstCharNumber + layoutNumberName;
			//Total Sheets
			var totalSheetsHeader = Resources.TotalSheets;
			var totalSheetsSep = Resources.Separator;
			var totalSheetsFirstCharNumber = Resources.Tab;
			var totalSheetsName = $"{_processedJobResultsHolder?.UsageStatistics?.SheetsTotal}";
			var totalSheetsText = totalSheetsHeader + totalSheetsSep + totalSheetsFirstCharNumber + totalSheetsName;
			//Client Reference
			var clientReferenceHeader = Resources.PhoneNumber;
			var clientReferenceSep = Resources.Separator;
			var clientReferenceFirstCharNumber = Resources.Tab;
			var clientReferenceName = job?.Client?.Phone;
			var clientReferenceText = clientReferenceHeader + clientReferenceSep + clientReferenceFirstCharNumber + clientReferenceName;
			//Panel Count
			var panelCountHeader = Resources.SheetPieces;
			var panelCountSep = Resources.Separator;
			var panelCountFirstCharNumber = Resources.Tab;
			var panelCountName = $"{currentLayout?.LayoutPanels?.Count()}";
			var panelCountText = panelCountHeader + panelCountSep + panelCountFirstCharNumber + panelCountName;
			//Unique Layouts
			var uniqueLayoutsHeader = Resources.JobPieces;
			var uniqueLayoutsSep = Resources.Separator;
			var uniqueLayoutsFirstCharNumber = Resources.Tab;
			var uniqueLayoutsName = $"{_processedJobResultsHolder?.UsageStatistics?.NumberOfPlacedPieces}";
			var uniqueLayoutsText = uniqueLayoutsHeader + uniqueLayoutsSep + uniqueLayoutsFirstCharNumber + uniqueLayoutsName;
			//Contact name
			var contactNameHeader = Resources.FaxNumber;
			var contactNameSep = Resources.Separator;
			var contactNameFirstCharNumber = Resources.Tab;
			var contactName = job?.Client?.Fax;
			var contactNameText = contactNameHeader + contactNameSep + contactNameFirstCharNumber + contactName;
			//Nesting Yield
			var nestingYieldHeader = Resources.LayoutWasteage;
			var nestingYieldSep = Resources.Separator;
			var nestingYieldFirstCharNumber = Resources.Tab;
			// A wastage fraction of 0.125 gives "12.5%". If the statistics are missing, the
			// interpolation yields an empty string, and the text is just "%".
			var nestingYieldName = $@"{currentLayout?.UsageStatistics?.SheetWastagePercentage * 100}" + @"%";
			var nestingYieldText = nestingYieldHeader + nestingYieldSep + nestingYieldFirstCharNumber + nestingYieldName;
			//Average Yield
			var averageYieldHeader = Resources.JobWastage;
			var averageYieldSep = Resources.Separator;
			var averageYieldFirstCharNumber = Resources.Tab;
			var averageYieldName = $@"{_processedJobResultsHolder?.UsageStatistics?.SheetWastagePercentage * 100}" + @"%";
			var averageYieldText = averageYieldHeader + averageYieldSep + averageYieldFirstCharNumber + averageYieldName;
			//Contact phone
			var contactPhoneHeader = Resources.CellNo;
			var contactPhoneSep = Resources.Separator;
			var contactPhoneFirstCharNumber = Resources.Tab;
			var contactPhone = job?.Client?.Cell;
			var contactPhoneText = contactPhoneHeader + contactPhoneSep + contactPhoneFirstCharNumber + contactPhone;
			//Nesting Loss
			var nestingLossHeader = Resources.SheetCutLength;
			var nestingLossSep = Resources.Separator;
			var nestingLossFirstCharNumber = Resources.Tab;
			// The conversion turns a base measurement into display text, here for the sheet's cut
			// length and, further down, for the whole job's.
			var nestingLossName = _convertMeasurementToText.ConvertBaseMeasureToString(unitOfMeasurement);
			var nestingLossText = nestingLossHeader + nestingLossSep + nestingLossFirstCharNumber + nestingLossName;
			//Waste
			var wasteHeader = Resources.JobCutLength;
			var wasteSep = Resources.Separator;
			var wasteFirstCharNumber = Resources.Tab;
			var wasteName = _convertMeasurementToText.ConvertBaseMeasureToString(unitOfMeasurementOfJob);
			var wasteText = wasteHeader + wasteSep + wasteFirstCharNumber + wasteName;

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

		/// <summary>
		/// Expects a non-null sheet, because its panels are read directly. A material uid with no
		/// match still produces a table, but with a null material name, no dimensions, and panels
		/// grouped as if the sheet had no grain.
		/// </summary>
		public CuttingListTable GetCuttingListTable(IUniqueOptimizedSheet sheet, string materialUid, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			var panels = sheet.LayoutPanels;
			var currentMaterial = GetCurrentSheetMaterial(materialUid);
			var materialHasGrain = currentMaterial?.HasGrain;
			var grouped = GroupOptimizedPanels(panels, materialHasGrain);
			// When no material matches, the material name is null and the dimensions text ends with the
			// separator followed by nothing.
			var sheetMaterialName = currentMaterial != null ? currentMaterial.Name : null;
			var sheetMaterialDimensions = Resources.SheetSize + Resources.Separator + (currentMaterial != null ? currentMaterial.Dimensions : null);
			var cuttingListText = Resources.CuttingList;
			var rowsData = GetRowsData(grouped, optimizationRenderSettingsGeneral);
			return new CuttingListTable(sheetMaterialName, sheetMaterialDimensions, cuttingListText, rowsData);
		}

		/// <summary>
		/// Emits one row per group, in the order the dictionary enumerates. Each row uses the first
		/// panel of its group to supply symbol and size, and the group's count as the quantity.
		/// </summary>
		private IEnumerable<CuttingListTableRow> GetRowsData(Dictionary<string, GroupedPanelWrapper> grouped, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			var rowsData = new List<CuttingListTableRow>();
			foreach (var groupedOptimizedPanel in grouped)
			{
				var data = groupedOptimizedPanel.Value;
				var signature = GetPanelDescription(data, optimizationRenderSettingsGeneral);
				// Width and length come from the input piece that the panel is linked to. If
				// either is missing, a fixed fallback value is converted instead.
				var actualWidth = data.Panel?.LinkedOptimizationInputPiece?.Width;
				var width = actualWidth ?? 500;
				var actualHeight = data.Panel?.LinkedOptimizationInputPiece?.Length;
				var height = actualHeight ?? 500;
				var widthText = _convertMeasurementToText.ConvertBaseMeasureToString(width);
				var heightText = _convertMeasurementToText.ConvertBaseMeasureToString(height);
				var quantityText = data.Qty.ToString();
				// The row constructor takes height before width, so the argument order here must
				// match the constructor's parameter order.
				rowsData.Add(new CuttingListTableRow(signature, heightText, widthText, quantityText));
			}
			return rowsData;
		}

		/// <summary>
		/// The symbol index is shown as a number by default. It is converted to letters only when
		/// the render settings ask for alphabetical piece symbols.
		/// </summary>
		private static string GetPanelDescription(GroupedPanelWrapper groupedPanel, IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral)
		{
			var panel = groupedPanel.Panel;
			var text = panel.SymbolIndex.ToString();
			var isShowingPanelIdAsLetters = optimizationRenderSettingsGeneral.PieceSymbolOption == DrawingPieceSymbolOption.Alphabetical;
			if (isShowingPanelIdAsLetters)
			{
				text = SheetPanelSymbolConverter.ConvertNumberToLetter(panel.SymbolIndex);
			}
			return text;
		}

		/// <summary>
		/// Returns the first used sheet material whose UID matches exactly. The comparison is
		/// ordinal and case-sensitive. The result is null when there are no used materials or no
		/// match.
		/// </summary>
		private ISheetMaterial GetCurrentSheetMaterial(string materialUid)
		{
			var usedMaterials = _processedJobResultsHolder.UsedMaterials;
			var finalSheetMaterial = usedMaterials?.UsedSheetMaterials?.FirstOrDefault(material => string.Equals(material.UID, materialUid));
			return finalSheetMaterial;
		}

		/// <summary>
		/// Groups panels by the generator's signature string. The first panel seen for a signature
		/// is stored as the group's representative, and every later panel with that signature only
		/// raises the count. For example, three panels with the same signature give one entry with
		/// Qty 3.
		/// </summary>
		private Dictionary<string, GroupedPanelWrapper> GroupOptimizedPanels(IEnumerable<IOptimizedPanel> panels, bool? hasGrain)
		{
			var groupedOptimizedPanels = new Dictionary<string, GroupedPanelWrapper>();

			// A null grain flag, which happens when no material matched the uid, is treated as
			// false. That selects the signature generator for sheets without grain.
			var panelSignatureGenerator = _panelSignatureGeneratorAbstractFactory.Create(hasGrain.GetValueOrDefault());

			foreach (var optimizedPanel in panels)
			{
				var signature = panelSignatureGenerator.Generate(optimizedPanel);
				// A signature already present increments the existing group's count. A new
				// signature starts a group at 1, so no panel is ever counted twice or dropped.
				if (groupedOptimizedPanels.ContainsKey(signature))
				{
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
