using System.Xml.Linq;

namespace LorlaLia.Settings
{
    public interface IElementSettingsBatchPrintRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
