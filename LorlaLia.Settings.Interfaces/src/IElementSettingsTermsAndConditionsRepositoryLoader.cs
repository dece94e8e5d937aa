/*
 * Reads the terms and conditions section from a given XML container.
 */
using System.Xml.Linq;


namespace LorlaLia.Settings.Interfaces
{
    public interface IElementSettingsTermsAndConditionsRepositoryLoader
    {
        void Load(XContainer xmlItem);
    }
}
