using System.Xml.Linq;

namespace LorlaLia.Xml.Interfaces
{
    /// <summary>
    /// Writes an XML element to a file; the callers make sure the folder exists.
    /// </summary>
    public interface ILorlaLiaXElement
    {
        void Save(XElement element, string fileName);
    }
}
