/*
 * Turns one job XML element into a display item: it looks up the input-item plugin registered
 * under the element's type key and hands XML text to that plugin's factory.
 */
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job.Xml
{
   public class XmlElementToInputItemConverter : IXmlElementToInputItemConverter
   {
      private readonly IAvailableInputItemPlugins _inputItemPlugins;

      public XmlElementToInputItemConverter(IAvailableInputItemPlugins inputItemPlugins)
      {
         _inputItemPlugins = inputItemPlugins;
      }

      public IDisplayItem ConvertLegacyElementToItem(XElement xElement)
      {
         // A legacy element without a Type attribute is treated as "OpenFootage"; the whole
         // element, wrapper included, goes to the factory.
         string inputItemType = xElement.Attribute("Type") != null ? xElement.Attribute("Type").Value : "OpenFootage";

         var details = _inputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(inputItemType);
         string serializedItem = xElement.ToString();
         var inputItem = details.JobInputItemFactory.CreateLegacyFromXmlString(serializedItem);
         return inputItem;
      }

      public IDisplayItem ConvertElementToItem(XElement xElement, IDisplayItem parent)
      {
         string inputItemType = xElement.Attribute("Identity").Value;
         var details = _inputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(inputItemType);

         // Only the first descendant, the payload the writer nests inside InputItem, is passed on;
         // a missing Identity attribute or an element with no children throws
         // NullReferenceException.
         var firstElement = xElement.Descendants().FirstOrDefault();
         string serializedItem = firstElement.ToString();

         var inputItem = details.JobInputItemFactory.CreateFromXmlString(serializedItem, parent);

         return inputItem;
      }
   }
}
