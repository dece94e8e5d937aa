/*
 * Opens a job file into the current job, asking first about unsaved changes when checkSaved is
 * set. An opened file goes to the top of the recent files and its folder is remembered; a file
 * that can't be read is reported, not thrown.
 */
using System;
using LorlaLia.EventAggregation;
using LorlaLia.Handlers;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.OpenJob;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs.OpenJob
{
    public class FileOpenJob : IFileOpenJob
    {
        private readonly IJobOpenFileFactory _jobOpenFileFactory;
        private readonly SaveJobBeforeContinuingService _saveJobBeforeContinuingService;
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;
        private readonly IEventAggregator _eventAggregator;
        private readonly IExceptionHandler _exceptionHandler;

        public FileOpenJob(IJobOpenFileFactory jobOpenFileFactory, SaveJobBeforeContinuingService saveJobBeforeContinuingService,
                           ISettingsMiscWrapper settingsMiscWrapper, ISettingsLastRememberedPath settingsLastRememberedPath,
                           IEventAggregator eventAggregator, IExceptionHandler exceptionHandler)
        {
            _jobOpenFileFactory = jobOpenFileFactory;
            _saveJobBeforeContinuingService = saveJobBeforeContinuingService;
            _settingsMiscWrapper = settingsMiscWrapper;
            _settingsLastRememberedPath = settingsLastRememberedPath;
            _eventAggregator = eventAggregator;
            _exceptionHandler = exceptionHandler;
        }

        public void Open(string fileNameWithPath, bool checkSaved)
        {
            if (checkSaved && !_saveJobBeforeContinuingService.CanContinue())
                return;
            try
            {
                _jobOpenFileFactory.CreateLorlaLiaOpenFile().OpenFile(fileNameWithPath);
                _settingsMiscWrapper.AddToRecentFiles(fileNameWithPath);
                _settingsLastRememberedPath.UpdateLastOpenSavePath(fileNameWithPath);
                _eventAggregator.GetEvent<NotifyRecentFilesChanged>().Publish(null);
            }
            catch (Exception exception)
            {
                _exceptionHandler.HandleWithCustomMessage(exception, Resources.ErrorLoading + " " + exception.Message);
            }
        }
    }
}
