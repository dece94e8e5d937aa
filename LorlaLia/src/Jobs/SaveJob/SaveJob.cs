/*
 * Saves the job to its file; a job that was never saved has no file yet and goes through Save As.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.SaveJobAs;

namespace LorlaLia.Jobs.SaveJob
{
    public class SaveJob : ISaveJob
    {
        private readonly IJobFile _jobFile;
        private readonly IJobSave _jobSave;
        private readonly ISaveJobAsDialog _saveJobAsDialog;

        public SaveJob(IJobFile jobFile, IJobSave jobSave, ISaveJobAsDialog saveJobAsDialog)
        {
            _jobFile = jobFile;
            _jobSave = jobSave;
            _saveJobAsDialog = saveJobAsDialog;
        }

        public void Save()
        {
            if (string.IsNullOrEmpty(_jobFile.FileNameWithPath))
                _saveJobAsDialog.AskQuestion().Execute();
            else
                _jobSave.SaveFile(_jobFile);
        }
    }
}
