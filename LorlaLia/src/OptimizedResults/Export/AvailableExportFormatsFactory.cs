/*
 * Builds the list of export formats offered for a layout, pairing each format with the prompt and
 * the exporter that serve it. The first constructor stores the injected services, and
 * GenerateFormats turns them into five ExportFormat entries. Each entry takes its localized label
 * and file extension from resources.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Optimizer;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Languages.Properties;

namespace LorlaLia.OptimizedResults.Export
{
	public class AvailableExportFormatsFactory
	{
		private readonly IPromptOptimizedSheetExportPng _promptOptimizedSheetExportPng;
		private readonly IPromptOptimizedSheetExportDxf _promptOptimizedSheetExportDxf;
		private readonly IPromptOptimizedSheetExportPanelsDxf _promptOptimizedSheetExportPanelsDxf;
		private readonly IPromptOptimizedSheetExportCix _promptOptimizedSheetExportCix;
		private readonly IPromptOptimizedSheetExportArdis _promptOptimizedSheetExportArdis;
		private readonly IOptimizedSheetExportPng _optimizedSheetExportPng;
		private readonly IOptimizedSheetExportDxf _optimizedSheetExportDxf;
		/// <summary>
		/// Holds the panels DXF exporter; GenerateFormats pairs it with the panels prompt.
		/// </summary>
		private readonly IOptimizedSheetExportPanelsDxf _optimizedSheetPivotedExportDxf;
		private readonly IOptimizedSheetExportCix _optimizedSheetExportCix;
		private readonly IOptimizedSheetExportArdis _optimizedSheetExportArdis;

		public AvailableExportFormatsFactory(
			IPromptOptimizedSheetExportPng promptOptimizedSheetExportPng,
			IPromptOptimizedSheetExportDxf promptOptimizedSheetExportDxf,
			IPromptOptimizedSheetExportPanelsDxf promptOptimizedSheetExportPanelsDxf,
			IPromptOptimizedSheetExportCix promptOptimizedSheetExportCix,
			IPromptOptimizedSheetExportArdis promptOptimizedSheetExportArdis,
			IOptimizedSheetExportPng optimizedSheetExportPng,
			IOptimizedSheetExportDxf optimizedSheetExportDxf,
			IOptimizedSheetExportPanelsDxf optimizedSheetExportPanelsDxf,
			IOptimizedSheetExportCix optimizedSheetExportCix,
			IOptimizedSheetExportArdis optimizedSheetExportArdis)

		{
			_optimizedSheetPivotedExportDxf = optimizedSheetExportPanelsDxf;

			_promptOptimizedSheetExportPanelsDxf = promptOptimizedSheetExportPanelsDxf;
			_promptOptimizedSheetExportPng = promptOptimizedSheetExportPng;
			_promptOptimizedSheetExportDxf = promptOptimizedSheetExportDxf;
			_promptOptimizedSheetExportPanelsDxf = promptOptimizedSheetExportPanelsDxf;
			_promptOptimizedSheetExportCix = promptOptimizedSheetExportCix;
			_promptOptimizedSheetExportArdis = promptOptimizedSheetExportArdis;

			_optimizedSheetExportCix = optimizedSheetExportCix;
			_optimizedSheetExportArdis = optimizedSheetExportArdis;
			_optimizedSheetExportPng = optimizedSheetExportPng;
			_optimizedSheetExportDxf = optimizedSheetExportDxf;


		}

		public AvailableExportFormatsFactory()
		{
		}


		/// <summary>
		/// Builds a new list on each call, in a fixed order: PNG, DXF cut lines, DXF panels, CIP,
		/// CIX. The labels of the two DXF entries are the DXF resource joined to the CutLines or
		/// Panels resource, and both entries use the lower-case DXF extension.
		/// </summary>
		public IEnumerable<ExportFormat> GenerateFormats()
		{
			var exportFormats = new List<ExportFormat>();
			// The PNG resource serves as both the label and the extension.
			exportFormats.Add(new ExportFormat(Resources.PNG, _promptOptimizedSheetExportPng, _optimizedSheetExportPng, Resources.PNG));
			exportFormats.Add(new ExportFormat(Resources.DXF + Resources.CutLines, _promptOptimizedSheetExportDxf, _optimizedSheetExportDxf, Resources.DXF_LowerCase));
			exportFormats.Add(new ExportFormat(Resources.DXF + Resources.Panels, _promptOptimizedSheetExportPanelsDxf, _optimizedSheetPivotedExportDxf, Resources.DXF_LowerCase));
			// The CIP entry uses the Cix prompt and exporter, and the CIX entry below uses the
			// Ardis pair; keep each label with its pair when reordering.
			exportFormats.Add(new ExportFormat(Resources.CIP, _promptOptimizedSheetExportCix, _optimizedSheetExportCix, Resources.CIP_LowerCase));
			exportFormats.Add(new ExportFormat(Resources.CIX, _promptOptimizedSheetExportArdis, _optimizedSheetExportArdis, Resources.CIX_LowerCase));
			return exportFormats;
		}
	}
}
