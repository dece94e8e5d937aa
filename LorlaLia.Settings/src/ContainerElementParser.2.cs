/*
 * Reads one named child element of an XML container and turns its text into a typed setting value,
 * falling back to the caller's default. Each overload rejects a null container and reads the
 * child's text. When no such child exists it returns the default unchanged; otherwise it hands the
 * text and the default to the matching LorlaLiaConversion method. The DateTime overload parses the
 * text itself and treats DateTime.MinValue as meaning no value.
 */
namespace LorlaLia.Settings
{
    #region Using Directives

    using System;
    using LorlaLia.Services;
    using LorlaLia.Settings.Interfaces;
    using System.Xml.Linq;

    #endregion

    public class ContainerElementParser : IContainerElementParser
    {
        public ContainerElementParser()
        {
        }

        public string GetValue(XContainer xmlItem, string elementName, string defaultValue)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            // The explicit string cast of XElement yields null when Element finds no child with
            // that name, and that null is what selects the default below. An empty element gives
            // an empty string, which still goes to conversion. Only the first child with the name
            // is read.
            var value = (string)xmlItem.Element(elementName);
	        
            // Elements that exist but fail to convert are passed to LorlaLiaConversion along with
            // the default.
            return null != value ? LorlaLiaConversion.ToString(value, defaultValue) : defaultValue;
        }

        public int GetValue(XContainer xmlItem, string elementName, int defaultValue)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            var value = (string)xmlItem.Element(elementName);

            // For a missing element and a default of 5, the method returns 5 without calling
            // LorlaLiaConversion.
            return null != value ? LorlaLiaConversion.ToInt32(value, defaultValue) : defaultValue;
        }

        public long GetValue(XContainer xmlItem, string elementName, long defaultValue)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            var value = (string)xmlItem.Element(elementName);

            return null != value ? LorlaLiaConversion.ToInt64(value, defaultValue) : defaultValue;
        }

        public double GetValue(XContainer xmlItem, string elementName, double defaultValue)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            var value = (string)xmlItem.Element(elementName);
           
            return null != value ? LorlaLiaConversion.ToDouble(value, defaultValue) : defaultValue;
        }

        public decimal GetValue(XContainer xmlItem, string elementName, decimal defaultValue)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            var value = (string)xmlItem.Element(elementName);

            return null != value ? LorlaLiaConversion.ToDecimal(value, defaultValue) : defaultValue;
        }

        public bool GetValue(XContainer xmlItem, string elementName, bool defaultValue)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            var value = (string)xmlItem.Element(elementName);

            return null != value ? LorlaLiaConversion.ToBoolean(value, defaultValue) : defaultValue;
        }

        public DateTime GetValue(XContainer xmlItem, string elementName, DateTime defaultValue)
        { 
             if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }
            // TryParse leaves date at DateTime.MinValue when it fails, including when the element
            // is missing and the cast passes null.
            var date = DateTime.MinValue;
            var match = DateTime.TryParse((string)xmlItem.Element(elementName), out date);

            // A failed parse and text that parses to exactly DateTime.MinValue both end here and
            // return the default.
            if (DateTime.Equals(date, DateTime.MinValue))
            {
                return defaultValue;
            }

            // Convert.ToDateTime given a DateTime returns that same value.
            return Convert.ToDateTime(date);
        }
    }
}
