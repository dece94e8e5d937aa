/*
 * Builds a one-column, full-width table holding the company logo for the top of a report. The logo
 * is read from the image repository, re-encoded as a JPEG at full quality, and wrapped in an
 * iTextSharp image in a borderless cell with no padding. The image is scaled either to a fixed
 * width or to fit inside a 160×107 box. If any step of loading or converting the image throws, an
 * empty table with no spacing is returned, so a report without a logo leaves no gap.
 */
using iTextSharp.text.pdf;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace LorlaLia.Report
{
	public class ReportCompanyLogoGenerator : IReportCompanyLogoGenerator
	{
		private readonly IPdfTableFactory _pdfTableFactory;

		private readonly IPdfCellExtensions _pdfCellExtensions;

		private readonly IPdfCellFactory _pdfCellFactory;

		private readonly ISettingsCompanyLogo _settingsCompanyLogo;

		private readonly IImageRepository _imageRepository;

		private readonly IRightToLeftText _rightToLeftText;

		public ReportCompanyLogoGenerator(IPdfTableFactory pdfTableFactory, IPdfCellExtensions pdfCellExtensions, IImageRepository imageRepository, IRightToLeftText rightToLeftText, IPdfCellFactory pdfCellFactory, ISettingsCompanyLogo settingsCompanyLogo)
		{
			_pdfCellFactory = pdfCellFactory;
			_settingsCompanyLogo = settingsCompanyLogo;
			_rightToLeftText = rightToLeftText;
			_pdfTableFactory = pdfTableFactory;
			_pdfCellExtensions = pdfCellExtensions;
			_imageRepository = imageRepository;
		}

		public PdfPTable GenerateLogo()
		{
			PdfPTable pdfPTable = _pdfTableFactory.Create(1, _pdfCellFactory.CreateDefaultCell2(), _rightToLeftText.TextLeftToRight, new List<float>
			{
				100f
			});
			pdfPTable.WidthPercentage = 100f;
			// No header rows, so nothing repeats when the table breaks across pages.
			pdfPTable.HeaderRows = 0;
			pdfPTable.SpacingAfter = 10f;
			PdfPCell pdfPCell = new PdfPCell();
			_pdfCellExtensions.SetBorderWidth(pdfPCell, 0f, 0f, 0f, 0f);
			_pdfCellExtensions.SetPadding(pdfPCell, 0f, 0f, 0f, 0f);
			try
			{
				BitmapSource image = _imageRepository.GetImage(StringConstants.CompanyLogo);
				// The image is re-encoded into a byte array because iTextSharp builds an image
				// from bytes, not from a WPF bitmap.
				JpegBitmapEncoder jpegBitmapEncoder = new JpegBitmapEncoder();
				jpegBitmapEncoder.Frames.Add(BitmapFrame.Create(image));
				jpegBitmapEncoder.QualityLevel = 100;
				using (MemoryStream memoryStream = new MemoryStream())
				{
					jpegBitmapEncoder.Save(memoryStream);
					byte[] buffer = memoryStream.ToArray();
					memoryStream.Close();
					iTextSharp.text.Image instance = iTextSharp.text.Image.GetInstance(buffer);
					if (_settingsCompanyLogo.ScaleCompanyLogoToFitPageWidth)
					{
						// Only the width is changed here, so the height stays as it was and the
						// aspect ratio is not kept.
						instance.ScaleAbsoluteWidth(515f);
					}
					else
					{
						// ScaleToFit keeps the aspect ratio, so a 320×107 logo becomes 160×53.5.
						instance.ScaleToFit(160f, 107f);
					}
					// In iTextSharp, alignment 1 means centred.
					instance.Alignment = 1;
					instance.BorderWidth = 0f;
					pdfPCell.AddElement(instance);
				}
			}
			catch (Exception)
			{
				// The cell is never added on failure, and the spacing is cleared so the missing
				// logo takes no room.
				pdfPTable.SpacingAfter = 0f;
				return pdfPTable;
			}
			pdfPTable.AddCell(pdfPCell);
			return pdfPTable;
		}
	}
}
