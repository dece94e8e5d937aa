/*
 * Saves a job through the injected repository source, first recording the path in the recent-files
 * list and as the last open/save path, then marks the job clean.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Domain.Job
{
   public class LorlaLia3JobSaveLorlaLia3Repository : ILorlaLia3JobSaveRepository
   {
      private readonly IJobRepositorySource _jobRepositorySource;
      private readonly ISettingsMiscWrapper _settingsMiscWrapper;
      private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;

      public LorlaLia3JobSaveLorlaLia3Repository(IJobRepositorySource jobRepositorySource, ISettingsMiscWrapper settingsMiscWrapper, 
         ISettingsLastRememberedPath settingsLastRememberedPath)
      {
         _jobRepositorySource = jobRepositorySource;
         _settingsMiscWrapper = settingsMiscWrapper;
         _settingsLastRememberedPath = settingsLastRememberedPath;
      }

      public void Save(IJob job, string path)
      {
         _settingsMiscWrapper.AddToRecentFiles(path);
         _settingsLastRememberedPath.UpdateLastOpenSavePath(path);
         _jobRepositorySource.Save(job, path);
         // Reached only when the source's Save returns without throwing; the two settings updates
         // above happen even if it throws.
         job.MakeJobClean();
      }
   }
}
