/*
 * Creates an iText BaseFont from a font name, an encoding and an embedding flag.
 */
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report {
    public class LorlaLiaReportBaseFont:ILorlaLiaReportBaseFont {
        public LorlaLiaReportBaseFont() {
        }

        public BaseFont Create(string name, string encoding, bool embedded) {
            return BaseFont.CreateFont(name,encoding,embedded);
        }
    }
}
