/*
 * Contract that reports whether the file with the given name holds valid XML.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface IXmlFileExaminer
    {
        bool IsValidXml(string fileName);
    }
}
