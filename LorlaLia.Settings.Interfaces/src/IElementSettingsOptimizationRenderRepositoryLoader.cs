/*
 * Reads the optimization render settings section from an XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsOptimizationRenderRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
