/*
 * Turns panel IDs into display text prefixed with "#", collapsing runs of consecutive integer IDs
 * into ranges. Both Format overloads first read the optimizer setting and return an empty string
 * when panel ID display is None; any other option shows IDs. The list overload drops null or empty
 * IDs. GetRanges then splits integers from other text, sorts the integers and groups consecutive
 * values. FormatRanges joins each range as "#a" or "#a-b" with commas.
 */
using LorlaLia.DataFiles.Interfaces;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Core.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure.Implementations
{
    /// <summary>
    /// Formatter for panel IDs
    /// </summary>
    public class PanelIdFormatter : IPanelIdFormatter
    {
        private const string IDPORTION = "#";
        private readonly ISettingsOptimizer settingsOptimizer;

        public PanelIdFormatter(ISettingsOptimizer settingsOptimizer)
        {
            this.settingsOptimizer = settingsOptimizer;
        }

        /// <summary>
        /// Formats the panel id and returns the result
        /// </summary>
        public string Format(string panelId)
        {
            if (settingsOptimizer.PanelIdDisplay == PanelIdDisplayOption.None)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(panelId))
            {
                return string.Empty;
            }

            return IDPORTION + panelId;
        }

        /// <summary>
        /// For the input "5", "A", "2", "1", "3" this returns "#1-3, #5, #A"; null input, or input
        /// holding only null or empty IDs, returns an empty string.
        /// </summary>
        public string Format(IEnumerable<string> panelIds)
        {
            if (settingsOptimizer.PanelIdDisplay == PanelIdDisplayOption.None)
            {
                return string.Empty;
            }

            if (panelIds == null)
            {
                return string.Empty;
            }

            var filteredPanelIds = panelIds.Where(p => !string.IsNullOrEmpty(p)).ToList();
            if (!filteredPanelIds.Any())
            {
                return string.Empty;
            }

            var ranges = GetRanges(filteredPanelIds);

            return FormatRanges(ranges);
        }

        private List<PanelRange> GetRanges(List<string> panelIds)
        {
            var ranges = new List<PanelRange>();
            var integerPanelIds = new List<(int number, string id)>();

            var nonIntPanelIds = new List<string>();
            foreach (var panelId in panelIds)
            {
                // Integer IDs keep their original text beside the parsed number, so "01" sorts as
                // 1 but is printed as "01".
                if(int.TryParse(panelId, out var pIdInt))
                {
                    integerPanelIds.Add((pIdInt, panelId));
                    continue;
                }
                nonIntPanelIds.Add(panelId);
            }

            if (integerPanelIds.Any())
            {
                var orderedIntegerPanelIds = integerPanelIds.OrderBy(i => i.number).ToList();
                
                var start = orderedIntegerPanelIds[0];
                var lastNumber = orderedIntegerPanelIds[0];

                for (var i = 1; i < orderedIntegerPanelIds.Count; ++i)
                {
                    var curId = orderedIntegerPanelIds[i];
                    // Only a step of exactly one extends the current range; a repeated number,
                    // such as two "2" entries, closes the range and starts another, giving "#2,
                    // #2".
                    if (curId.number == lastNumber.number + 1)
                    {
                        lastNumber = orderedIntegerPanelIds[i];
                    }
                
                    else
                    {
                        ranges.Add(new PanelRange(start.id, lastNumber.id));
                        start = orderedIntegerPanelIds[i];
                        lastNumber = orderedIntegerPanelIds[i];
                    }
                }

                // Closes the last open range, which the loop never adds itself.
                ranges.Add(new PanelRange(start.id, lastNumber.id));
            }

            // Non-integer IDs follow all numeric ranges, each as its own single-item range, in
            // their input order.
            foreach (var nonNumeric in nonIntPanelIds)
            {
                ranges.Add(new PanelRange(nonNumeric, nonNumeric));
            }

            return ranges;
        }

        private string FormatRanges(List<PanelRange> ranges)
        {
            // A range whose Start and End are the same string is printed once, without a dash.
            var ids = ranges.Select(r => r.Start == r.End ? $"{IDPORTION}{r.Start}" : $"{IDPORTION}{r.Start}-{r.End}");
            return string.Join(", ", ids);
        }

        /// <summary>
        /// Holds the texts of the first and last ID of one range; both are fixed at construction.
        /// </summary>
        internal sealed class PanelRange
        {
            private readonly string start;
            private readonly string end;

            public PanelRange(string start, string end)
            {
                this.start = start;
                this.end = end;
            }

            public string Start => start;

            public string End => end;
        }
    }
}
