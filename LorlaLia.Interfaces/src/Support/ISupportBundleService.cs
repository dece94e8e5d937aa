namespace LorlaLia.Interfaces.Support
{
    /// <summary>
    /// Packs the program's data into one file the user can send to support.
    /// </summary>
    public interface ISupportBundleService
    {
        SupportFileCreationResult CreateSupportFile();
    }
}
