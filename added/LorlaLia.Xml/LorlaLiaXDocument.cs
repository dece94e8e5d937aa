using System.IO;
using System.Xml.Linq;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Xml
{
    public class LorlaLiaXDocument : ILorlaLiaXDocument
    {
        public XDocument Load(Stream stream)
        {
            return XDocument.Load(stream);
        }
    }
}
