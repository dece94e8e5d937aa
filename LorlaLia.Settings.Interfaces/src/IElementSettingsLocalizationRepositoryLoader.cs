/*
 * Reads the localization settings section from a given XML container.
 */
using System.Xml.Linq;

namespace LorlaLia.Settings.Interfaces
{
	public interface IElementSettingsLocalizationRepositoryLoader
    {
        void Load(XContainer xmlItem);
	}
}
