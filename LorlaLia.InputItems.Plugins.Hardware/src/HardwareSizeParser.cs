/*
 * Size parser for hardware items that never yields size replacements.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareSizeParser : ISizeParser
    {
        public HardwareSizeParser()
        {
        }

        /// <summary>
        /// Always returns a new, empty list, whatever item is passed in.
        /// </summary>
        public IEnumerable<ISizeReplacementWrapper> GetReplacementWrapper(IJobInputItem item)
        {
            return new List<ISizeReplacementWrapper>();
        }
    }
}
