/*
 * Builds the main window title from the edition name, an optional Alpha or Read Only note, the
 * version text, an unsaved marker and the job's file name in parentheses. Every call reads the
 * environment and job file again, so the title reflects their current state.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using Properties = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia
{
    public class ApplicationTitle: IApplicationTitle
    {
        readonly IVersion _version;
        readonly IJobFile _jobFile;
        readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public ApplicationTitle(IVersion version,IJobFile jobFile,ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _version = version;
            _jobFile = jobFile;
        }

        public string GetTitle()
        {
            var edition = _lorlaLiaEnvironment.IsBusinessEditionActive ? Properties.LorlaLiaProfessionalEdition : Properties.LorlaLiaCommunityEdition;
            var version = _version.ToString();
            var isSaved = GetIsSaved();
            var fileName = GetFileName();
            // Alpha wins over read-only, so at most one note appears.
            var appendix = _lorlaLiaEnvironment.IsAlphaActive ? " Alpha" : _lorlaLiaEnvironment.IsDataReadOnly ? " Read Only" : string.Empty;

            // For example, an unsaved job x.job gives edition, note, a space, the version, " *"
            // and "(x.job)". A saved job has a single space before the parenthesis instead.
            return edition+appendix+" "+version + isSaved + fileName;
        }

        private string GetFileName()
        {
            // An empty FileNameWithPath shows the localised NewJob text. Otherwise the FileName
            // property is shown.
            return string.Format("({0})",(_jobFile.FileNameWithPath == string.Empty ? Properties.NewJob : _jobFile.FileName));
        }

        string GetIsSaved()
        {
            if(!_jobFile.JobFileInStateThatNeedsToBeSaved)
            {
                return " ";
            }
            return " *";
        }
    }
}
