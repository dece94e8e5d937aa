/*
 * Contract that creates a job details tab view model and takes no arguments.
 */
using LorlaLia.JobDetails;

namespace LorlaLia.Jobs
{
    public interface IJobDetailsViewModelFactory
    {
        TabJobDetailsViewModel Create();
    }
}
