using System;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.Measurements.Strings
{
    /// <summary>
    /// Splits text at any of several separator strings, keeping or dropping empty pieces.
    /// </summary>
    public class StringSplitter
    {
        public IEnumerable<string> Split(string text, IEnumerable<string> separators, bool removeEmptyEntries)
        {
            var usedSeparators = separators.Where(s => !string.IsNullOrEmpty(s)).ToArray();
            // With no separator String.Split would cut at white space, so the text stays whole.
            if (!usedSeparators.Any())
                return new[] { text };
            return text.Split(usedSeparators, removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }
    }
}
