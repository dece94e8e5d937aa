/*
 * Base for PDF reports that share one page setup flow. Generate applies the settings to the
 * document, opening it if needed, builds the header and footer tables, draws the header, and then
 * hands over to the subclass's GenerateContents. Header and Footer are set only during Generate,
 * so RenderHeader and RenderFooter need Generate to have run first. RenderFooter is not called
 * here and is left to the caller.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
	public abstract class Report : IReport
	{
		private readonly IReportSectionBuilder _headerBuilder;
		private readonly IReportSectionFooterBuilder _footerBuilder;

		public IReportSettings Settings { get; private set; }

		public IReportSection Header { get; set; }

		public IReportSection Footer { get; set; }

		public bool IsAvailable { get; set; }

		/// <summary>
		/// Defaults: portrait A4, the factory's margins, each report starting on a new page, footer
		/// shown and report available.
		/// </summary>
		public Report(IPageMarginFactory pageMarginFactory, IPageSizeFactory pageSizeFactory, IReportSectionHeaderBuilder headerBuilder, IReportSectionFooterBuilder footerBuilder)
		{
			_headerBuilder = headerBuilder;
			_footerBuilder = footerBuilder;
			Settings = new ReportSettings();
			Settings.StartOnNewPage = true;
			Settings.ShowFooter = true;
			Settings.Orientation = PageOrientation.Portrait;
			Settings.Margin = pageMarginFactory.Create();
			Settings.PageSize = pageSizeFactory.CreateA4();
			IsAvailable = true;
		}

		private void SetSettings(Document document, PdfWriter writer)
		{
			// Size, orientation and margins are set before the document is opened so they apply to
			// the page that opening creates.
			document.SetPageSize(Settings.PageSize.Size);
			SetOrientation(document);
			SetMargins(document);
			OpenIfNew(document, IsNewDocument(document));
			// The header and footer are built only after the document is open, against the
			// document and writer in their final state.
			Header = _headerBuilder.Build(document, writer);
			Footer = _footerBuilder.Build(document, writer);
			if (IsNewDocument(document) || Settings.StartOnNewPage)
			{
				document.NewPage();
			}
		}

		private void SetOrientation(Document document)
		{
			// The page is rotated only when the wanted orientation differs from the current one,
			// so A4 at 595×842 becomes 842×595 for landscape, and a page that is already landscape
			// is left alone.
			if ((Settings.Orientation == PageOrientation.Landscape && document.PageSize.Rotation == 0) || (Settings.Orientation == PageOrientation.Portrait && document.PageSize.Rotation != 0))
			{
				document.SetPageSize(document.PageSize.Rotate());
			}
		}

		private void SetMargins(Document document)
		{
			document.SetMargins(Settings.Margin.Left, Settings.Margin.Right, Settings.Margin.Top, Settings.Margin.Bottom);
		}

		private static bool IsNewDocument(Document document)
		{
			return !document.IsOpen();
		}

		private static void OpenIfNew(Document document, bool isNewDocument)
		{
			if (isNewDocument)
			{
				document.Open();
			}
		}

		public void Generate(Document document, PdfWriter writer)
		{
			SetSettings(document, writer);
			RenderHeader(document, writer);
			GenerateContents(document, writer);
		}

		public void RenderHeader(Document document, PdfWriter writer)
		{
			if (Header.Table != null)
			{
				// The table is drawn at an absolute position: its top-left corner sits at the left
				// margin, TopMargin below the top edge of the page, and it is not part of the
				// flowing content.
				Header.Table.WriteSelectedRows(0, -1, document.LeftMargin, document.PageSize.Height - document.TopMargin, writer.DirectContent);
			}
		}

		public void RenderFooter(Document document, PdfWriter writer)
		{
			if (Footer.Table != null)
			{
				// WriteSelectedRows treats y as the table's top edge, so the footer starts at the
				// bottom margin line and extends down into the margin.
				Footer.Table.WriteSelectedRows(0, -1, document.LeftMargin, document.BottomMargin, writer.DirectContent);
			}
		}

		/// <summary>
		/// Cuts text two characters at a time until it fits width, counting an ellipsis once
		/// trimming has begun. Only the innermost call, where trimming stops, trims whitespace and
		/// appends the ellipsis; the outer calls just pass the result back. For example, "Hello
		/// World" might become "Hello Wor", then "Hello W", which fits together with the ellipsis
		/// and gives "Hello W…". Text that fits on the first call comes back unchanged, and
		/// trimming stops once one or no characters are left.
		/// </summary>
		public string TrimTextToFit(ref string text, BaseFont font, float fontSize, float width, bool recursiveCall)
		{
			text = (text ?? "");
			float textWidth = font.GetWidthPoint(text, fontSize);
			float ellipsisWidth = font.GetWidthPoint(LorlaLia.Languages.StringConstants.Ellipsis, fontSize);
			float requiredWidth = recursiveCall ? (textWidth + ellipsisWidth) : textWidth;
			if (requiredWidth > width && text.Length > 1)
			{
				text = text.Substring(0, text.Length - 2);
				TrimTextToFit(ref text, font, fontSize, width, recursiveCall: true);
			}
			else if (recursiveCall)
			{
				text = text.Trim() + LorlaLia.Languages.StringConstants.Ellipsis;
			}
			return text;
		}

		protected abstract void GenerateContents(Document document, PdfWriter writer);
	}
}
