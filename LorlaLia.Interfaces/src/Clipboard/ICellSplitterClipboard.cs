using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Interfaces.Clipboard
{
    /// <summary>
    /// Cell splitter for rows of clipboard text.
    /// </summary>
    public interface ICellSplitterClipboard : ICellSplitter
    {
    }
}
