using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Interfaces.Clipboard
{
    /// <summary>
    /// Import source that reads its data from the clipboard.
    /// </summary>
    public interface IDataSourceClipboard : IDataSourceImportInputItems
    {
    }
}
