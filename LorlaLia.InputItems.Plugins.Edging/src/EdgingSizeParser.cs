/*
 * Size parser for edging items; for any input it yields an empty list.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using System.Collections.Generic;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingSizeParser:ISizeParser
    {
        public IEnumerable<ISizeReplacementWrapper> GetReplacementWrapper(IJobInputItem item)
        {
            return new List<ISizeReplacementWrapper>();
        }
    }
}
