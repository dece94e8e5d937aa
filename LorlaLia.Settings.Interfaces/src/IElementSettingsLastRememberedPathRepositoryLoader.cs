using System.Xml.Linq;

namespace LorlaLia.Settings
{
    public interface IElementSettingsLastRememberedPathRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
