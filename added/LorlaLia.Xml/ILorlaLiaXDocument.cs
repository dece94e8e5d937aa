using System.IO;
using System.Xml.Linq;

namespace LorlaLia.Xml.Interfaces
{
    public interface ILorlaLiaXDocument
    {
        XDocument Load(Stream stream);
    }
}
