/*
 * Builds a parser for one line from its delimiter, quote character and quoted flag.
 */
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface ILineParserFactory
    {
        ILineParser Create(string line, char delimiter, char quote, bool quoted);
    }
}
