/*
 * Writes display items as the XML that XmlFileRepositoryReader reads back: an InputItems element
 * with one InputItem per item, tagged with its type identifier as Identity and wrapping the
 * plugin's serialized XML. Parent and parent-child items also get an ItemStore element holding
 * their children, written by the same method recursively.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job.Xml
{
   public class XmlFileRepositoryWriter
   {
      private readonly IAvailableInputItemPlugins _availablePlugins;

      public XmlFileRepositoryWriter(IAvailableInputItemPlugins availablePlugins)
      {
         _availablePlugins = availablePlugins;
      }

      public XElement SerializeInputItems(IEnumerable<IDisplayItem> items)
      {
         var inputItemsElement = new XElement("InputItems");
         foreach (var item in items)
         {
            inputItemsElement.Add(SerializeInputItem(item));
         }

         return inputItemsElement;
      }
      
      public XElement SerializeInputItem(IDisplayItem displayItem)
      {
         var details = _availablePlugins.GetJobInputItemDetailsMatchingUniqueKey(displayItem.InputItemTypeIdentifier);

         XElement element = new XElement("InputItem",
            new XAttribute("Identity", displayItem.InputItemTypeIdentifier),
            new XElement(XElement.Parse(details.StringSerializer.Serialize(displayItem))));

         // Parent and parent-child items are expected to implement IGroupInputItem; their children are
         // written recursively, so nesting of any depth is kept.
         if (displayItem.Level == Level.Parent || displayItem.Level == Level.ParentChild)
         {
            IGroupInputItem groupItem = displayItem as IGroupInputItem;
            XElement storeElement = new XElement("ItemStore");
            foreach (var item in groupItem.Items)
            {
               storeElement.Add(SerializeInputItem(item));
            }
            element.Add(storeElement);
         }

         return element;
      }

      private const string ItemsElement = "InputItems";
      private const string ItemsSubElement = "InputItem";
      private const string ItemAttribute = "Type";
   }
}
