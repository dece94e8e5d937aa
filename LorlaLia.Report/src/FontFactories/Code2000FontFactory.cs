#region Using Directives

using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using iTextSharp.text.pdf;

using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

#endregion

namespace LorlaLia.Report.FontFactories
{
    /// <summary>
    /// Factory to load the Code 2000 pdf font.
    /// </summary>
    public class Code2000FontFactory : ICode2000FontFactory
    {
        private readonly ILorlaLiaFileSystem _lorlaLiaFileSystem;
        private readonly ILorlaLiaReportBaseFont _reportBaseFont;

        /// <summary>
        /// Initializes a new instance of the Code2000 class.
        /// </summary>
        /// <param name="lorlaLiaFileSystem">Lorlalia file system.</param>
        /// <param name="reportBaseFont">Report base font.</param>
        public Code2000FontFactory(ILorlaLiaFileSystem lorlaLiaFileSystem, ILorlaLiaReportBaseFont reportBaseFont)
        {
            _lorlaLiaFileSystem = lorlaLiaFileSystem;
            _reportBaseFont = reportBaseFont;
        }

        /// <summary>
        /// Gets the font name.
        /// </summary>
        public string FontName
        {
            // The file is looked for directly under the application font path.
            get { return @"code2000.ttf"; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "float", Justification = "Float is appropriate for a font")]
        private BaseFont Font { get; set; }

        /// <summary>
        /// Loads the Code 2000 font into iText pdf.
        /// </summary>
        /// <param name="applicationFontPath">Application font path.</param>
        /// <returns>True if loaded properly; false otherwise.</returns>
        public bool Load(string applicationFontPath)
        {
            var lorlaLiaFontPath = _lorlaLiaFileSystem.CombinePath(applicationFontPath, FontName);
            if (!_lorlaLiaFileSystem.FileExists(lorlaLiaFontPath))
            {
                // When the file is missing, a built-in font is used instead, so Get never returns
                // null once Load has run.
                Font = _reportBaseFont.Create("Helvetica", BaseFont.WINANSI, false);
                return false;
            }

            // IDENTITY_H with embedding true writes the glyphs into the PDF, so the file must be
            // readable at this point.
            Font = _reportBaseFont.Create(lorlaLiaFontPath, BaseFont.IDENTITY_H, true);
            return true;
        }

        /// <summary>
        /// Gets the Code 2000 font.
        /// </summary>
        /// <returns>Code 2000 font.</returns>
        public BaseFont Get()
        {
            // Returns null until Load has been called.
            return Font;
        }
    }
}
