/*
 * Adds input items of the last chosen type to the job: PromptAdd opens the type's add window first,
 * DefaultAdd adds a new item of that type as it comes. AddResult puts a saved item into the job and
 * announces the change; a cancelled add leaves the job as it was.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces.InputItems;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems
{
    public class DefaultInputItemAdder : IDefaultInputItemAdder
    {
        private readonly IInputItemAddApproach _inputItemAddApproach;
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;
        private readonly ISettingsInputItems _settingsInputItems;
        private readonly IJob _job;
        private readonly IJobInputItemsChangedNotification _jobInputItemsChangedNotification;

        public DefaultInputItemAdder(IInputItemAddApproach inputItemAddApproach, IAvailableInputItemPlugins availableInputItemPlugins,
            ISettingsInputItems settingsInputItems, IJob job, IJobInputItemsChangedNotification jobInputItemsChangedNotification)
        {
            _inputItemAddApproach = inputItemAddApproach;
            _availableInputItemPlugins = availableInputItemPlugins;
            _settingsInputItems = settingsInputItems;
            _job = job;
            _jobInputItemsChangedNotification = jobInputItemsChangedNotification;
        }

        public void PromptAdd()
        {
            AddResult(_inputItemAddApproach.Execute());
        }

        public void DefaultAdd()
        {
            var details = _availableInputItemPlugins.GetJobInputItemDetailsMatchingUniqueKey(_settingsInputItems.LastSelectedAddInputItemType);
            AddResult(new AddedInputItemResult(details.JobInputItemFactory.Create()));
        }

        public void AddResult(IAddedInputItemResult result)
        {
            if (result.Item == null)
                return;

            _job.Items.AddWithoutPrompt(new List<IDisplayItem> { result.Item });
            _job.MakeOptimizationDirty();
            _jobInputItemsChangedNotification.NotifyChanged();
        }
    }
}
