/*
 * Rebuilds a tree of display items from a job's InputItems element. Each InputItem child is
 * dispatched on its Identity attribute: groups are built by the group generator and get their
 * ItemStore children loaded recursively with the group as parent, other items go to the converter.
 * Top-level items get a null parent and are added to the job in one call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job.Xml
{
   public class XmlFileRepositoryReader
   {
      private readonly IXmlElementToInputItemConverter _xmlElementToInputItemConverter;
      private readonly IGroupInputItemGenerator _groupInputItemGenerator;

      public XmlFileRepositoryReader(IXmlElementToInputItemConverter xmlElementToInputItemConverter,
         IGroupInputItemGenerator groupInputItemGenerator)
      {
         _groupInputItemGenerator = groupInputItemGenerator;
         _xmlElementToInputItemConverter = xmlElementToInputItemConverter;
      }

      /// <summary>
      /// Expects the root element to be named account, as XmlFileJobRepositoryWriter writes it, with an
      /// InputItems child; the result is null if that child is missing.
      /// </summary>
      public XElement GetXmlItems(XDocument xmlDoc)
      {
         // If the root is not named account, this is null and the next line throws
         // NullReferenceException.
         XElement xElement = xmlDoc.Element("account");
         return xElement.Element("InputItems");
      }

      public IEnumerable<IDisplayItem> LoadInputItemsFromXmlData(XElement itemsElement, IDisplayItem parent)
      {
         // Elements looks at direct children only, so nested items are reached only through group
         // recursion; ToList builds each item once, even if the result is enumerated again.
         IEnumerable<XElement> descendants = itemsElement.Elements("InputItem");
         var result = descendants.Select(c => SelectJobInputItemFromXml(c, parent)).ToList();
         return result;
      }

      public void LoadJobItems(IJob job, XElement items)
      {
         job.AddInputItems(LoadInputItemsFromXmlData(items, null));
      }
      
      private IDisplayItem SelectJobInputItemFromXml(XElement element ,IDisplayItem parent)
      {
         // Reparsing the text gives a detached copy, so the item is built from an element with no
         // parent in the loaded document.
         var xElement = XElement.Parse(element.ToString());
         string type = element.Attribute("Identity").Value;
         // "GroupInputItem" entries become groups and get their children loaded. Every other identity
         // goes to its plugin.
         if (type == "GroupInputItem")
         {
            return CreateGroupInputItem(xElement, parent);
         }

         return CreateJobInputItem(xElement, parent);
      }

      private IDisplayItem CreateJobInputItem(XElement innerElement, IDisplayItem parent)
      {
         return _xmlElementToInputItemConverter.ConvertElementToItem(innerElement, parent);
      }

      private IDisplayItem CreateGroupInputItem(XElement element, IDisplayItem parent)
      {
         // The group's settings sit in its first descendant. Name and UID are required;
         // Notes defaults to empty and Quantity to 1.
         XElement StoreElement = element.Descendants().FirstOrDefault();
         string name = StoreElement.Element("Name").Value;
         string uid = StoreElement.Element("UID").Value;
         string notes = TryGetElementValue(StoreElement, "Notes", "");
         // An absent Quantity gives "1" and so 1; a present but non-numeric value throws
         // FormatException.
         int quantity = System.Convert.ToInt32(TryGetElementValue(StoreElement, "Quantity", "1"));
         XElement itemStore = element.Element("ItemStore");
         IGroupInputItem groupInputItem = _groupInputItemGenerator.CreateGroup(name, uid, quantity, notes, parent);

         // A group with no ItemStore is returned with no children.
         if (itemStore == null)
            return groupInputItem;

         var results = LoadInputItemsFromXmlData(itemStore,groupInputItem);
         groupInputItem.AddRange(results);
         return groupInputItem;
      }

      /// <summary>
      /// Returns defaultValue, null unless given, only when the child is absent; an empty child
      /// yields an empty string, not the default.
      /// </summary>
      public string TryGetElementValue(XElement parentEl, string elementName, string defaultValue = null)
      {
         XElement elementEl = parentEl.Element(elementName);
         return elementEl != null ? elementEl.Value : defaultValue;
      }
   }
}
