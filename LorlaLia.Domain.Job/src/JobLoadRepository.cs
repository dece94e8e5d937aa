/*
 * Loads a job file into the one IJob passed to the constructor, picking the legacy or current
 * repository source by file extension. Each read runs with the job's save state locked, so
 * MakeDirty calls made while defaults are applied, items are cleared and the file is read are
 * ignored; the job is marked clean afterwards.
 */
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Domain.Job
{
   public class JobLoadRepository : IJobLoadRepository
   {
      private readonly IJobDefaultData _jobDefaultData;
      private readonly IJob _job;
      private readonly IInputItemsMissingMaterials _missingMaterials;
      private readonly IJobRepositorySourceFactory _repositorySourceFactory;

      public JobLoadRepository(IJobDefaultData jobDefaultData, IJob job, IInputItemsMissingMaterials missingMaterials, 
         IJobRepositorySourceFactory repositorySourceFactory)
      {
         _jobDefaultData = jobDefaultData;
         _job = job;
         _missingMaterials = missingMaterials;
         _repositorySourceFactory = repositorySourceFactory;
      }

      public void Load(string fileNameWithPath)
      {
         if (IsLegacy(fileNameWithPath))
         {
            LoadFile(fileNameWithPath, _repositorySourceFactory.CreateLegacy());
            // If the legacy source added no items, the same file is read again with the current
            // source; LoadFile resets defaults and clears items first.
            if (_job.Items.Any()) return;
         }

         LoadFile(fileNameWithPath, _repositorySourceFactory.Create());
      }
      
      private void LoadFile(string fileNameWithPath, IJobRepositorySource jobRepositorySource)
      {
         _job.SaveState.Lock();
         try
         {
            _jobDefaultData.Make(_job);
            _job.Items.Clear();
            jobRepositorySource.Load(_job, fileNameWithPath);
            _missingMaterials.CheckMissingMaterials(_job.InputItems);
         }
         finally
         {
            _job.SaveState.Unlock();
         }
         // Runs after Unlock because a locked state ignores MakeClean; if loading throws, the
         // finally still unlocks but this line is skipped.
         _job.SaveState.MakeClean();
      }

      private static bool IsLegacy(string fileNameWithPath)
      {
         return fileNameWithPath.ToLower().EndsWith(".mxc");
      }
   }
}
