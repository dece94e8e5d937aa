#region Using Directives

using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using iTextSharp.text.pdf;

using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

#endregion

namespace LorlaLia.Report.FontFactories
{
    /// <summary>
    /// Factory to load an iText Arial pdf font.
    /// </summary>
    public class ArialFontFactory : IArialFontFactory
    {
        private readonly ILorlaLiaFileSystem _lorlaLiaFileSystem;
        private readonly ILorlaLiaReportBaseFont _reportBaseFont;

        /// <summary>
        /// Initializes a new instance of the arial font factory class.
        /// </summary>
        /// <param name="lorlaLiaFileSystem">Mac cut file system.</param>
        /// <param name="reportBaseFont">Report base font.</param>
        public ArialFontFactory(ILorlaLiaFileSystem lorlaLiaFileSystem, ILorlaLiaReportBaseFont reportBaseFont)
        {
            _lorlaLiaFileSystem = lorlaLiaFileSystem;
            _reportBaseFont = reportBaseFont;
        }

        /// <summary>
        /// Gets the font name.
        /// </summary>
        public string FontName
        {
            // The file name is matched against the file system exactly as given; whether case
            // matters depends on that file system.
            get { return @"Arial.ttf"; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="float", Justification="Float is appropriate for a font")]
        private BaseFont Font { get; set; }

        /// <summary>
        /// Loads the arial font.
        /// </summary>
        /// <param name="applicationFontPath">Application font path.</param>
        /// <returns>True if loaded properly; false otherwise.</returns>
        public bool Load(string applicationFontPath)
        {
            var lorlaLiaFontPath = _lorlaLiaFileSystem.CombinePath(applicationFontPath, FontName);
            if (!_lorlaLiaFileSystem.FileExists(lorlaLiaFontPath))
            {
                // A missing file falls back to built-in Helvetica, so reports still render, though
                // without this font's glyphs.
                Font = _reportBaseFont.Create("Helvetica", BaseFont.WINANSI, false);
                return false;
            }

            // Identity-H encoding with embedding places the font's glyphs inside the PDF.
            Font = _reportBaseFont.Create(lorlaLiaFontPath, BaseFont.IDENTITY_H, true);
            return true;
        }

        /// <summary>
        /// Gets the Arial font.
        /// </summary>
        /// <returns>Arial font.</returns>
        public BaseFont Get()
        {
            // Returns null until Load has been called.
            return Font;
        }
    }
}
