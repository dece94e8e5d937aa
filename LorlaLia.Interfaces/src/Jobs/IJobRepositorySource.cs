namespace LorlaLia.Interfaces.Jobs
{
    /// <summary>
    /// Loads a job from and saves it to a file in one job file format.
    /// </summary>
    public interface IJobRepositorySource : IJobRepositoryReader, IJobRepositoryWriter
    {
    }
}
