/*
 * Checks whether a file parses as XML by loading it fully into an XDocument and discarding the
 * result.
 */
using System;
using System.IO;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings 
{
    public class XmlFileExaminer : IXmlFileExaminer
    {
        public XmlFileExaminer() { }

        /// <summary>
        /// Only parse failures inside the try return false; a missing or inaccessible file makes
        /// the FileStream constructor throw to the caller. FileShare.ReadWrite allows checking a
        /// file that another handle has open.
        /// </summary>
        public bool IsValidXml(string fileName)
        {
            using (FileStream reader = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                try
                {
                    XDocument.Load(reader);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
