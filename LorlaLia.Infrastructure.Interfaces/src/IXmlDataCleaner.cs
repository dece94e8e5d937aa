/*
 * Strips characters that XML cannot hold, checks strings for them, and cleans element sequences in
 * place, since Clean returns nothing.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface IXmlDataCleaner
    {
        void Clean(IEnumerable<XElement> elements);
        string RemoveInvalidXmlChars(string text);
        bool IsValidXmlString(string text);
    }
}
