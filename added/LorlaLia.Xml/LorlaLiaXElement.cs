using System.Xml.Linq;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Xml
{
    public class LorlaLiaXElement : ILorlaLiaXElement
    {
        public void Save(XElement element, string fileName)
        {
            element.Save(fileName);
        }
    }
}
