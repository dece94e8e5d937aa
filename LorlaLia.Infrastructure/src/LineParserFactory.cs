/*
 * Creates a new LineParser for each line. This lets callers depend on ILineParserFactory instead
 * of the concrete parser.
 */
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class LineParserFactory : ILineParserFactory
    {
        public LineParserFactory()
        {
        }

        public ILineParser Create(string line, char delimiter, char quote, bool quoted)
        {
            return new LineParser(line, delimiter, quote, quoted);
        }
    }
}
