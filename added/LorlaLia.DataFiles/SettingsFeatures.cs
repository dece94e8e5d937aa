using LorlaLia.DataFiles.Interfaces;

namespace LorlaLia.DataFiles
{
    public class SettingsFeatures : ISettingsFeatures
    {
        public bool IsExperimentalFeaturesEnabled { get; set; }
    }
}
