using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Tests
{
    /// <summary>
    /// Writes a real PDF to a file and reads it back: its pages, their sizes and the text shown on
    /// them (the package has no text extractor, so the strings of the page's content stream are read).
    /// </summary>
    public class ReportPdf : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ReportPdf()
        {
            Directory.CreateDirectory(_directory);
        }

        public string Folder => _directory;

        public PdfReader Write(Action<Document, PdfWriter> write)
        {
            var path = Path.Combine(_directory, Guid.NewGuid().ToString("N") + ".pdf");
            using (var stream = new FileStream(path, FileMode.Create))
            {
                var document = new Document();
                var writer = PdfWriter.GetInstance(document, stream);
                write(document, writer);
                document.Close();
            }

            return new PdfReader(path);
        }

        public static string Text(PdfReader reader, int page)
        {
            var content = Encoding.GetEncoding("ISO-8859-1").GetString(reader.GetPageContent(page));
            return string.Join(" ", Regex.Matches(content, @"\(((?:\\.|[^\\)])*)\)\s*Tj").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }
    }
}
