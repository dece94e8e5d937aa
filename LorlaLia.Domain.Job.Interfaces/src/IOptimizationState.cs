namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// Tracks whether the optimization results are out of date, apart from the save state.
    /// </summary>
    public interface IOptimizationState : IDirtyState
    {
    }
}
