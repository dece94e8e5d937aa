/*
 * Serializes a LINQ to XML element into its string form.
 */
using System.Xml.Linq;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface IXmlGenerator
    {
        string Write(XElement data);
    }
}
