/*
 * Holds one logo layout flag behind ISettingsCompanyLogo; it stays false until set.
 */
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Entity
{
    public class SettingsCompanyLogo : ISettingsCompanyLogo
    {
        public SettingsCompanyLogo()
        {

        }

        public bool ScaleCompanyLogoToFitPageWidth
        {
            get;
            set;
        }

    }
}
