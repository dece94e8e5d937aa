using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface IPanelSizeParser : ISizeParser
    {
    }
}
