/*
 * Creates either the current or the legacy job repository source.
 */
namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobRepositorySourceFactory
    {
        IJobRepositorySource Create();

        IJobRepositorySource CreateLegacy();
    }
}
