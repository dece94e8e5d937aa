/*
 * Generates missing thumbnail images for library item files in the background, one file at a time,
 * and records in a settings flag when a full pass has finished. StartBackgroundGeneration returns
 * early once that flag is set; otherwise it stops any earlier run and starts Start on the thread
 * pool with a fresh cancellation source. Stop cancels that source, waits briefly, then clears the
 * source and task so a new run can begin. Every method catches its own exceptions and passes them
 * to the exception handler instead of throwing them to callers.
 */
using LorlaLia.Core.Interfaces;
using LorlaLia.DataFiles.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Xaml.Interfaces;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace LorlaLia.Infrastructure.Implementations
{
    public class ThumbnailGenerationService : IThumbnailGenerationService
    {
        private readonly IThumbnailGenerator thumbnailGenerator;
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        private readonly IExceptionHandler exceptionHandler;
        private readonly ISettingsMiscWrapper settingsMiscWrapper;

        /// <summary>
        /// Both are null when no run is active; StartBackgroundGeneration replaces them together
        /// and Stop clears them together.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private Task thumbnailGenerationTask;

        /// <summary>
        /// Pause after each generated thumbnail; files that already have a thumbnail are skipped
        /// with no pause.
        /// </summary>
        private const int ThumbnailGenDelayInMs = 100;


        public ThumbnailGenerationService(
            IThumbnailGenerator thumbnailGenerator,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IExceptionHandler exceptionHandler,
            ISettingsMiscWrapper settingsMisc)
        {
            this.thumbnailGenerator = thumbnailGenerator;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.exceptionHandler = exceptionHandler;
            this.settingsMiscWrapper = settingsMisc;
        }
          

        public void StartBackgroundGeneration()
        {
            try
            {
                var wasCompleted = WasDeletionCompleted();
                if(wasCompleted)
                {
                    return;
                }
                // Stopping first cancels the previous run and disposes its source before the
                // fields are overwritten.
                this.Stop();
                this.cancellationTokenSource = new CancellationTokenSource();
                // The token is also passed to Task.Run, so a cancel that comes before the task
                // starts means Start never runs.
                this.thumbnailGenerationTask = Task.Run(async () => await Start(this.cancellationTokenSource.Token), cancellationToken: this.cancellationTokenSource.Token);
            }
            catch (Exception e)
            {
                this.exceptionHandler.HandleException(e);
            }
        }

        public void Stop()
        {
            try
            {
                this.cancellationTokenSource?.Cancel();
                // Waits at most five seconds; if the task is still running after that, the fields
                // are cleared anyway. An exception from waiting, such as the one raised for a task
                // cancelled before it started, goes to the handler.
                this.thumbnailGenerationTask?.Wait(TimeSpan.FromSeconds(5));
            }
            catch (Exception e)
            {
                this.exceptionHandler.HandleException(e);
            }
            finally
            {
                this.cancellationTokenSource?.Dispose();
                this.cancellationTokenSource = null;
                this.thumbnailGenerationTask = null;
            }
        }

        private async Task Start(CancellationToken token)
        {
            try
            {
                Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

                var itemsDir = this.lorlaLiaEnvironment.CommunityLibDatabaseImageDataDate;
                if (!Directory.Exists(itemsDir))
                {
                    SetDeletionCompleted(true);
                    return;
                }

                // Leaves out files whose extension ends in "deleted" and thumbnails written
                // earlier, so thumbnails are never made from thumbnails.
                var itemsFiles = Directory.GetFiles(itemsDir, "database_items*").Where(f => !Path.GetExtension(f).EndsWith("deleted") && !f.EndsWith(".thumbnail.png", StringComparison.OrdinalIgnoreCase)).ToList();
                if (itemsFiles.Count == 0)
                {
                    SetDeletionCompleted(true);
                    return;
                }

                foreach (var itemFilePath in itemsFiles)
                {
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    try
                    {
                        var fileName = Path.GetFileName(itemFilePath);
                        // For "database_items_1.json" the thumbnail is
                        // "database_items_1.json.thumbnail.png" in the same directory.
                        var thumbnailFilePath = Path.Combine(itemsDir, fileName + ".thumbnail.png");

                        if (File.Exists(thumbnailFilePath))
                        {
                            continue;
                        }

                        this.thumbnailGenerator.GenerateThumbnailFile(itemFilePath, thumbnailFilePath);

                        // Cancelling during this delay throws OperationCanceledException, which is
                        // caught just below and ends the run.
                        await Task.Delay(ThumbnailGenDelayInMs, token);
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    catch (Exception e)
                    {
                        this.exceptionHandler.HandleException(e);
                    }
                }

                // Reached only when the loop ran to its end; a cancelled run, or an error before
                // the loop, leaves the flag unset so the next start tries again.
                SetDeletionCompleted(true);
            }
            catch (Exception e)
            {
                this.exceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// A failure reading the setting counts as not completed, so generation is attempted.
        /// </summary>
        private bool WasDeletionCompleted()
        {
            try
            {
                return this.settingsMiscWrapper.OldLibraryThumbnailDirsDeletionCompleted;
            }
            catch (Exception ex)
            {
                this.exceptionHandler.HandleException(ex);
                return false;
            }
        }

        private void SetDeletionCompleted(bool value)
        {
            try
            {
                this.settingsMiscWrapper.OldLibraryThumbnailDirsDeletionCompleted = value;
            }
            catch (Exception ex)
            {
                this.exceptionHandler.HandleException(ex);
            }
        }
    }
}
