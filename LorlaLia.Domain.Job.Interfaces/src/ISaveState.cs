namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// Tracks whether the job has changes that are not saved yet.
    /// </summary>
    public interface ISaveState : IDirtyState
    {
    }
}
