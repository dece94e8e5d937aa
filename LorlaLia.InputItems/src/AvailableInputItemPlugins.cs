/*
 * The input item types found by the plug-in finder, read once when the program builds this shared
 * object. A key that no plug-in answers to, under its current or its legacy key, gets the
 * not-supported type, so items of a missing plug-in are still read.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class AvailableInputItemPlugins : IAvailableInputItemPlugins
    {
        private readonly INotSupportedInputItemDetailsFactory _notSupportedInputItemDetailsFactory;

        public AvailableInputItemPlugins(IJobInputItemPluginsFinder jobInputItemPluginsFinder, INotSupportedInputItemDetailsFactory notSupportedInputItemDetailsFactory)
        {
            _notSupportedInputItemDetailsFactory = notSupportedInputItemDetailsFactory;
            InputItemTypes = jobInputItemPluginsFinder.GetAvailablePlugins().ToList();
        }

        public List<IJobInputItemDetails> InputItemTypes { get; private set; }

        public IJobInputItemDetails GetJobInputItemDetailsMatchingUniqueKey(string key)
        {
            return InputItemTypes.FirstOrDefault(d => d.UniqueKey == key)
                   ?? InputItemTypes.FirstOrDefault(d => d.LegacyUniqueKey == key)
                   ?? _notSupportedInputItemDetailsFactory.Create();
        }
    }
}
