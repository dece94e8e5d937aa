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
    /// Three of nine font factory.
    /// </summary>
    public class ThreeOfNineFontFactory : IThreeOfNineFontFactory
    {
        private readonly ILorlaLiaFileSystem _lorlaLiaFileSystem;
        private readonly ILorlaLiaReportBaseFont _reportBaseFont;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreeOfNineFontFactory" /> class.
        /// </summary>
        /// <param name="lorlaLiaFileSystem">Lorlalia file system.</param>
        /// <param name="reportBaseFont">Report base font.</param>
        public ThreeOfNineFontFactory(ILorlaLiaFileSystem lorlaLiaFileSystem, ILorlaLiaReportBaseFont reportBaseFont)
        {
            _lorlaLiaFileSystem = lorlaLiaFileSystem;
            _reportBaseFont = reportBaseFont;
        }

        /// <summary>
        /// Gets the font name.
        /// </summary>
        public string FontName
        {
            // When this file is missing, the fallback is Helvetica, which does not produce
            // barcodes.
            get { return @"3of9.ttf"; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "float", Justification = "Float is appropriate for a font")]
        private BaseFont Font { get; set; }

        /// <summary>
        /// Loads the font.
        /// </summary>
        /// <param name="applicationFontPath">Application font path.</param>
        /// <returns>True if loaded properly; false otherwise.</returns>
        public bool Load(string applicationFontPath)
        {
            var lorlaLiaFontPath = _lorlaLiaFileSystem.CombinePath(applicationFontPath, FontName);
            if (!_lorlaLiaFileSystem.FileExists(lorlaLiaFontPath))
            {
                // The fallback keeps Get non-null, but the false result lets the loader report the
                // file as missing.
                Font = _reportBaseFont.Create("Helvetica", BaseFont.WINANSI, false);
                return false;
            }

            // The TrueType file is embedded using Identity-H encoding.
            Font = _reportBaseFont.Create(lorlaLiaFontPath, BaseFont.IDENTITY_H, true);
            return true;
        }

        /// <summary>
        /// Gets the three of nine font.
        /// </summary>
        /// <returns>Three of nine font.</returns>
        public BaseFont Get()
        {
            // Returns null until Load has been called.
            return Font;
        }
    }
}
