using LorlaLia.VersionInfo;

namespace LorlaLia.UpdatesAvailable
{
    /// <summary>
    /// Makes the update service's client at the address the program's configuration names.
    /// </summary>
    public class VersionInfoClientFactory : IVersionInfoClientFactory
    {
        public VersionInfoClient Create()
        {
            return new VersionInfoClient();
        }
    }
}
