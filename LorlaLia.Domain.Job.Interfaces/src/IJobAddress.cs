namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// The job's delivery address.
    /// </summary>
    public interface IJobAddress : IAddress
    {
    }
}
