using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// Creates the items of one input item plug-in, new or from stored or pasted text.
    /// </summary>
    public interface IJobInputItemFactory
    {
        IDisplayItem Create();
        IDisplayItem CopyExisting(IDisplayItem original);
        IDisplayItem CreateNewItemOffExisting(IDisplayItem original);
        IDisplayItem CreateFromClipboardString(IEnumerable<string> cells);
        IDisplayItem CreateFromCsvString(IEnumerable<string> text);
        IDisplayItem CreateFromXmlString(string xmlString, IDisplayItem parent);
        IDisplayItem CreateLegacyFromXmlString(string xmlString);
    }
}
