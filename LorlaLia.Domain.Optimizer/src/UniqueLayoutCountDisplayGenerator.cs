/*
 * Builds the caption shown for a unique layout from its position in the sorted unique-sheet list,
 * plus one so the first layout reads as 1. The total-showing variants append a count after the
 * localized "of" text.
 */
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;
using System.Linq;


namespace LorlaLia.Domain.Optimizer
{
    public class UniqueLayoutCountDisplayGenerator : IUniqueLayoutCountDisplayGenerator
    {
        public string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            var currentIndex = allUniqueOptimizedSheets.SortedOptimizedSheets.IndexOf(uniqueOptimizedSheet) + 1;

            return string.Format(Resources.Layout + " {0}", currentIndex);
        }
    }


    public class UniqueLayoutCountOfTotalDisplayGenerator : IUniqueLayoutCountOfTotalDisplayGenerator
    {
        public string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet)
        {
            // The total here is the number of unique layouts, so the second of three reads as
            // layout 2 of 3.
            var index = allUniqueOptimizedSheets.SortedOptimizedSheets.IndexOf(uniqueOptimizedSheet) + 1;

            return Resources.Layout
                 + " " + index + " " + Resources.of + " "
                 + allUniqueOptimizedSheets.SortedOptimizedSheets.Count();
        }


        /// <summary>
        /// Here the caller supplies the position text, and the total is the sum of occurrences, so
        /// it counts every sheet cut. Layouts used 2 and 3 times give "of 5" rather than "of 2".
        /// </summary>
        public string Generate(IUniqueOptimizedSheets allUniqueOptimizedSheets, IUniqueOptimizedSheet uniqueOptimizedSheet, string currentIndex)
        {
            return Resources.Layout
                 + " " + currentIndex + " " + Resources.of + " "
                 + allUniqueOptimizedSheets.SortedOptimizedSheets.Sum(x => x.Occurances);
        }
    }
}
