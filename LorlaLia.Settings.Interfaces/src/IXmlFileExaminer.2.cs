/*
 * Declares a check reporting whether the named file holds valid XML.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface IXmlFileExaminer
    {
        bool IsValidXml(string fileName);
    }
}
