/*
 * Holds the current job's path and save state and decides whether the job still needs saving. It
 * weighs three facts: whether a path was ever set, whether the job is dirty, and whether the
 * file-exists check finds the file.
 */
using System.IO;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Jobs
{
    public class JobFile : IJobFile
    {
        private string _fileNameWithPath;
        private readonly ISaveState _saveState;
        private readonly IJobFileExists _jobFileExists;

        public JobFile (ISaveState saveState,
            IJobFileExists jobFileExists)
        {
            _fileNameWithPath = string.Empty;
            _saveState = saveState;
            _jobFileExists = jobFileExists;
        }

        public void ChangeFileName(string newFileName)
        {
            // Only the empty string is rejected; null or whitespace names are stored as given.
            if (newFileName == string.Empty)
                throw new InvalidFileNameException();
            _fileNameWithPath = newFileName;
        }

        /// <summary>
        /// After this the job counts as brand-new and untouched, so
        /// JobFileInStateThatNeedsToBeSaved returns false.
        /// </summary>
        public void Reset()
        {
            SaveState.MakeClean();
            _fileNameWithPath = string.Empty;
        }

        public string FileNameWithPath
        {
            get { return _fileNameWithPath; }
        }

        public string FileName
        {
            get { return Path.GetFileName(_fileNameWithPath); }
        }

        public ISaveState SaveState
        {
            get { return _saveState; }
        }

        /// <summary>
        /// True when the job is not brand-new and untouched, and is either dirty or missing on
        /// disk. An empty path with a clean job gives false; a path, clean and existing gives
        /// false; a path, clean but missing gives true; any dirty job gives true.
        /// </summary>
        public bool JobFileInStateThatNeedsToBeSaved
        {
            get { return !(JobFileInStateThatDoesNotNeedToBeSaved) && (JobFileDoesNotExistOrIsSavedState); }
        }

        private bool JobFileNotSavedAndFileDoesNotExists
        {
            get
            {
                return BrandNewJobFileNotChanged && !JobIsChanged;
            }
        }

        private bool BrandNewJobFileNotChanged
        {
            get { return FileNameWithPath == string.Empty; }
        }
        
        private bool JobIsChanged
        {
            get { return _saveState.IsDirty; }
        }

        private bool JobFileInStateThatDoesNotNeedToBeSaved
        {
            get { return JobFileNotSavedAndFileDoesNotExists; }
        }

        private bool JobFileDoesNotExistOrIsSavedState
        {
            get
            {
                return !_jobFileExists.Exists(this) || JobIsChanged;
            }
        }
    }
}
