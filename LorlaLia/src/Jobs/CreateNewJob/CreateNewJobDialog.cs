/*
 * Decides what File > New does: a new job, once the unsaved changes of the current one are saved
 * or dropped, or nothing when the user cancels.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.CreateNewJob;

namespace LorlaLia.Jobs.CreateNewJob
{
    public class CreateNewJobDialog : ICreateNewJobDialog
    {
        private readonly SaveJobBeforeContinuingService _saveJobBeforeContinuingService;
        private readonly INewJobAction _newJobAction;
        private readonly IJobFile _jobFile;

        public CreateNewJobDialog(SaveJobBeforeContinuingService saveJobBeforeContinuingService, INewJobAction newJobAction, IJobFile jobFile)
        {
            _saveJobBeforeContinuingService = saveJobBeforeContinuingService;
            _newJobAction = newJobAction;
            _jobFile = jobFile;
        }

        public INewJobDialogResult AskQuestion()
        {
            if (_saveJobBeforeContinuingService.CanContinue())
                return new NewJobDialogResultCreateNewJob(_newJobAction);
            return new NewJobDialogResultKeepCurrentJob(_jobFile);
        }
    }

    public class NewJobDialogResultCreateNewJob : INewJobDialogResult
    {
        private readonly INewJobAction _newJobAction;

        public NewJobDialogResultCreateNewJob(INewJobAction newJobAction)
        {
            _newJobAction = newJobAction;
        }

        public IJobFile Execute()
        {
            return _newJobAction.CreateNewJob();
        }
    }

    public class NewJobDialogResultKeepCurrentJob : INewJobDialogResult
    {
        private readonly IJobFile _jobFile;

        public NewJobDialogResultKeepCurrentJob(IJobFile jobFile)
        {
            _jobFile = jobFile;
        }

        public IJobFile Execute()
        {
            return _jobFile;
        }
    }
}
