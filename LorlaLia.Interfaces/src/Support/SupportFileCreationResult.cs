namespace LorlaLia.Interfaces.Support
{
    /// <summary>
    /// Whether the support file was saved, and where, under which name and at what size in bytes.
    /// </summary>
    public class SupportFileCreationResult
    {
        public bool FileSavedSuccessfully { get; set; }

        public string FileLocation { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }
    }
}
