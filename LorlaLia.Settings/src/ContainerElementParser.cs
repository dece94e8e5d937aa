/*
 * Reads a named child element of an XML container as a typed value, returning the caller's default
 * when the element is absent. Each overload casts the element to string and passes it, with the
 * default, to the matching LorlaLiaConversion method. The DateTime overload does its own parsing
 * instead.
 */
using System;
using LorlaLia.Settings.Interfaces;
using System.Xml.Linq;
using LorlaLia.Services;

namespace LorlaLia.Settings
{
    public class ContainerElementParser : IContainerElementParser
    {
        public ContainerElementParser() { }

        public string GetValue(XContainer xmlItem, string elementName, string defaultValue)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            // Casting a missing XElement to string yields null, which selects the default without
            // calling the converter; an empty element gives an empty string and still goes through
            // conversion.
            var element = (string)xmlItem.Element(elementName);
            return element != null ? LorlaLiaConversion.ToString(element, defaultValue) : defaultValue;
        }

        public int GetValue(XContainer xmlItem, string elementName, int defaultValue)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            var element = (string)xmlItem.Element(elementName);
            return element != null ? LorlaLiaConversion.ToInt32(element, defaultValue) : defaultValue;
        }

        public long GetValue(XContainer xmlItem, string elementName, long defaultValue)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            var element = (string)xmlItem.Element(elementName);
            return element != null ? LorlaLiaConversion.ToInt64(element, defaultValue) : defaultValue;
        }

        public double GetValue(XContainer xmlItem, string elementName, double defaultValue)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            var element = (string)xmlItem.Element(elementName);
            return element != null ? LorlaLiaConversion.ToDouble(element, defaultValue) : defaultValue;
        }

        public decimal GetValue(XContainer xmlItem, string elementName, decimal defaultValue)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            var element = (string)xmlItem.Element(elementName);
            return element != null ? LorlaLiaConversion.ToDecimal(element, defaultValue) : defaultValue;
        }

        public bool GetValue(XContainer xmlItem, string elementName, bool defaultValue)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            var element = (string)xmlItem.Element(elementName);
            return element != null ? LorlaLiaConversion.ToBoolean(element, defaultValue) : defaultValue;
        }

        /// <summary>
        /// Unlike the other overloads, this one does not test for absence. TryParse on a null
        /// string fails and leaves result at DateTime.MinValue, which then returns the default. A
        /// stored value equal to MinValue is treated the same as a missing one. Parsing follows the
        /// current culture.
        /// </summary>
        public System.DateTime GetValue(XContainer xmlItem, string elementName, System.DateTime defaultValue)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            var result = System.DateTime.MinValue;
            System.DateTime.TryParse(((string)xmlItem.Element(elementName)), out result);
            if (System.DateTime.Equals(result, System.DateTime.MinValue))
            {
                return defaultValue;
            }
            // Convert.ToDateTime on a DateTime returns it unchanged.
            return Convert.ToDateTime(result);
        }
    }
}
