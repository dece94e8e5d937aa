/*
 * Declares a single method that creates an IJobOpenFile instance.
 */
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Interfaces.Jobs
{
    public interface IJobOpenFileFactory
    {
        IJobOpenFile CreateLorlaLiaOpenFile();
    }
}
