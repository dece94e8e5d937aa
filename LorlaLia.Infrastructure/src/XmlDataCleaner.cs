/*
 * Strips characters that XML does not allow from the text of leaf elements, and checks strings
 * against the same character rules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class XmlDataCleaner : IXmlDataCleaner
    {
        public void Clean(IEnumerable<XElement> elements)
        {
            foreach (var element in elements)
            {
                // Only leaf elements are rewritten, since setting Value on an element with
                // children would replace those children with text.
                if (!element.HasElements)
                {
                    element.Value = RemoveInvalidXmlChars(element.Value);
                } 
            }
        }

        public string RemoveInvalidXmlChars(string text)
        {
            var validXmlChars = text.Where(XmlConvert.IsXmlChar).ToArray();
            return new string(validXmlChars);
        }

        public bool IsValidXmlString(string text)
        {
            // VerifyXmlChars throws on a disallowed character, and any exception counts as
            // invalid.
            try
            {
                XmlConvert.VerifyXmlChars(text);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
