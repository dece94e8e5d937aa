/*
 * Reports whether a file loads as well-formed XML by parsing it fully into an XDocument and
 * discarding the result.
 */
namespace LorlaLia.Settings
{
    #region

    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using LorlaLia.Settings.Interfaces;

    #endregion

    public class XmlFileExaminer : IXmlFileExaminer
    {
        #region Public Methods and Operators

        public bool IsValidXml(string fileName)
        {
            // The file is opened outside the try, so a missing file throws instead of returning
            // false.
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                try
                {
                    // DtdProcessing.Parse lets documents that carry a DTD load instead of being
                    // rejected, and the null resolver stops external references from being
                    // fetched.
                    var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                    using (var reader = XmlReader.Create(fileStream, readerSettings))
                    {
                        var doc = XDocument.Load(reader);
                    }

                    return true;
                }
                catch (Exception)
                {
                    // Any failure while reading or parsing gives false, and the reason is dropped.
                    return false;
                }
            }
        }

        #endregion
    }
}
