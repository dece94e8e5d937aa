/*
 * File > Open: once the unsaved changes of the current job are saved or dropped, asks which job
 * file to open. The source tells the analytics which menu entry asked.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs.OpenJob;

namespace LorlaLia.Jobs.OpenJob
{
    public class PromptOpenJobService : IPromptOpenJobService
    {
        private readonly SaveJobBeforeContinuingService _saveJobBeforeContinuingService;
        private readonly IOpenJobDialog _openJobDialog;
        private readonly ILorlaLiaAnalytics _analytics;

        public PromptOpenJobService(SaveJobBeforeContinuingService saveJobBeforeContinuingService, IOpenJobDialog openJobDialog, ILorlaLiaAnalytics analytics)
        {
            _saveJobBeforeContinuingService = saveJobBeforeContinuingService;
            _openJobDialog = openJobDialog;
            _analytics = analytics;
        }

        public void Open(string source)
        {
            _analytics.TrackEvent("Open Job", source);
            if (_saveJobBeforeContinuingService.CanContinue())
                _openJobDialog.AskQuestion();
        }
    }
}
