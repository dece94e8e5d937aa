namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// Writes the job to the given path in the LorlaLia3 file format.
    /// </summary>
    public interface ILorlaLia3JobSaveRepository
    {
        void Save(IJob job, string path);
    }
}
