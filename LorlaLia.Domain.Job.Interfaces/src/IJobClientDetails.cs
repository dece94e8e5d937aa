namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// The job's client details.
    /// </summary>
    public interface IJobClientDetails : IClientDetails
    {
    }
}
