/*
 * Reads a named child value from an XML container, with one overload per value type, each taking a
 * fallback value.
 */
using System;
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IContainerElementParser
    {
        /// <summary>
        /// The compiler picks the overload from the fallback's static type, so a fallback of 0 uses
        /// the int version and 0L the long one.
        /// </summary>
        string GetValue(XContainer xmlItem, string elementName, string defaultValue);
        int GetValue(XContainer xmlItem, string elementName, int defaultValue);
        long GetValue(XContainer xmlItem, string elementName, long defaultValue);
        double GetValue(XContainer xmlItem, string elementName, double defaultValue);
        decimal GetValue(XContainer xmlItem, string elementName, decimal defaultValue);
        bool GetValue(XContainer xmlItem, string elementName, bool defaultValue);
        DateTime GetValue(XContainer xmlItem, string elementName, DateTime defaultValue);
    }
}
