/*
 * Contract with one method that returns a VersionInfoClient.
 */
using LorlaLia.VersionInfo;

namespace LorlaLia.UpdatesAvailable
{
    public interface IVersionInfoClientFactory
    {
        VersionInfoClient Create();
    }
}
