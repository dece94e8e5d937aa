namespace LorlaLia.DataFiles.Interfaces
{
    /// <summary>
    /// Switches for features that are not yet finished.
    /// </summary>
    public interface ISettingsFeatures
    {
        bool IsExperimentalFeaturesEnabled { get; set; }
    }
}
