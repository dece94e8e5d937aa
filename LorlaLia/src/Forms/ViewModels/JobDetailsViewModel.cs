/*
 * Wraps one IJob passed in at construction and exposes it, never replaced, as Data for binding.
 */
using LorlaLiaDL;

namespace LorlaLia.Forms.ViewModels
{
    public class JobDetailsViewModel : ViewModelBase
    {
        private readonly IJob _job;

        public JobDetailsViewModel(IJob job)
        {
            _job = job;
        }

        public IJob Data
        {
            get { return _job; }
        }
    }
}
