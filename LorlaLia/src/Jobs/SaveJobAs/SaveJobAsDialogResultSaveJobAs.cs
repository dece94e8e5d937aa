/*
 * The result of a confirmed Save As dialog: it holds the job file, the chosen path and the save-as
 * action, and Execute saves the job there later, so the dialog itself writes nothing.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.SaveJobAs;

namespace LorlaLia.Jobs.SaveJobAs
{
    public class SaveJobAsDialogResultSaveJobAs : ISaveJobAsDialogResult
    {
        public SaveJobAsDialogResultSaveJobAs(IJobFile jobFile, string newFileNameWithPath, IJobSaveAs jobSaveAs)
        {
            _jobFile = jobFile;
            _newFileNameWithPath = newFileNameWithPath;
            _jobSaveAs = jobSaveAs;
        }

        public void Execute()
        {
            _jobSaveAs.SaveFileAs(_jobFile, _newFileNameWithPath);   
        }


        private readonly IJobFile _jobFile;
        private readonly string _newFileNameWithPath;
        private readonly IJobSaveAs _jobSaveAs;
    }
}
