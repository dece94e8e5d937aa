/*
 * Asks whether to save a job with unsaved changes before it is replaced by a new or opened job.
 * Yes saves it (through Save As when it has no file yet) and the caller goes on once it is saved;
 * No drops the changes and the caller goes on. Cancel stops the caller.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Jobs
{
    public class SaveJobBeforeContinuingService
    {
        private readonly IJobFile _jobFile;
        private readonly ISaveJob _saveJob;
        private readonly IPromptDialog _promptDialog;

        public SaveJobBeforeContinuingService(IJobFile jobFile, ISaveJob saveJob, IPromptDialog promptDialog)
        {
            _jobFile = jobFile;
            _saveJob = saveJob;
            _promptDialog = promptDialog;
        }

        public bool CanContinue()
        {
            if (!_jobFile.JobFileInStateThatNeedsToBeSaved)
                return true;

            var canContinue = false;
            _promptDialog.PromptYesNoCancel(Resources.TheCurrentJobHasUnsavedChangesWouldYouLikeToSaveThemNow, Resources.SaveChanges,
                () =>
                {
                    _saveJob.Save();
                    canContinue = !_jobFile.JobFileInStateThatNeedsToBeSaved;
                },
                () => canContinue = true);
            return canContinue;
        }
    }
}
