/*
 * Holds a fixed table of twenty dash patterns and hands them out by index, wrapping around so that
 * any non-negative index maps to one of them. The table is built once in the constructor from the
 * private builder methods. The order of the Add calls differs from the numbers in the builder
 * names, and it is the Add order, not the names, that decides which pattern an index returns.
 * Every pattern is built with an empty name and a list of lengths.
 */
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.OptimizedResults
{
    public class DashPatternFactory
    {
        /// <summary>
        /// Filled only in the constructor and never changed afterwards, and the same DashPattern
        /// instances are returned on every call, so all callers share them.
        /// </summary>
        private readonly List<DashPattern> _listOfPatterns;

        public DashPatternFactory()
        {
            // Position in this list is the index that callers pass: the first Add is index 0 and
            // the last is index 19. Reordering these lines changes which edging material gets
            // which pattern.
            _listOfPatterns = new List<DashPattern>();
            _listOfPatterns.Add(DashPattern2());
            _listOfPatterns.Add(DashPattern4());
            _listOfPatterns.Add(DashPattern1());
            _listOfPatterns.Add(DashPattern17());
            _listOfPatterns.Add(DashPattern8());
            _listOfPatterns.Add(DashPattern5());
            _listOfPatterns.Add(DashPattern6());
            _listOfPatterns.Add(DashPattern7());
            _listOfPatterns.Add(DashPattern11());
            _listOfPatterns.Add(DashPattern12());
            _listOfPatterns.Add(DashPattern20());
            _listOfPatterns.Add(DashPattern13());
            _listOfPatterns.Add(DashPattern14());
            _listOfPatterns.Add(DashPattern15());
            _listOfPatterns.Add(DashPattern16());
            _listOfPatterns.Add(DashPattern18());
            _listOfPatterns.Add(DashPattern19());
            _listOfPatterns.Add(DashPatternStarterLeft());
            _listOfPatterns.Add(DashPattern20());
            _listOfPatterns.Add(DashPatternArrows());
        }

        public DashPattern CreatePattern(int index)
        {
            // The modulus 20 matches the twenty entries added above, so index 23 gives 23 % 20 =
            // 3, the fourth entry. A negative index leaves a negative remainder, and ElementAt
            // then throws ArgumentOutOfRangeException.
            var realIndex = index % 20;
            return _listOfPatterns.ElementAt(realIndex);
        }

        /// <summary>
        /// Each builder returns a new instance but is called only from the constructor, so each
        /// list entry is built exactly once.
        /// </summary>
        private DashPattern DashPattern1()
        {
            return new DashPattern("", new List<double> { 2 });
        }

        private DashPattern DashPattern2()
        {
            return new DashPattern("", new List<double> { 6 });
        }

        private DashPattern DashPattern5()
        {
            return new DashPattern("", new List<double> { 6, 2, 2, 2 });
        }

        private DashPattern DashPattern6()
        {
            return new DashPattern("", new List<double> { 3, 3, 3, 3, 3, 3, 8, 3 });
        }

        private DashPattern DashPattern7()
        {
            return new DashPattern("", new List<double> { 8, 3, 3, 3 });
        }

        private DashPattern DashPattern4()
        {
            return new DashPattern("", new List<double> { 10, 4, 2, 4, 2, 4 });
        }

        private DashPattern DashPattern11()
        {
            return new DashPattern("", new List<double> { 10, 3, 4, 3, 10, 4 });
        }

        private DashPattern DashPattern12()
        {
            return new DashPattern("", new List<double> { 3, 3, 12, 3, 7, 7 });
        }

        private DashPattern DashPattern13()
        {
            return new DashPattern("", new List<double> { 10, 3, 4, 3, 2, 3, 2, 3 });
        }

        private DashPattern DashPattern14()
        {
            return new DashPattern("", new List<double> { 6, 4, 6, 4, 4, 4, 4, 4 });
        }

        private DashPattern DashPattern15()
        {
            return new DashPattern("", new List<double> { 2, 2, 2, 2, 7, 7 });
        }

        private DashPattern DashPattern16()
        {
            return new DashPattern("", new List<double> { 3, 2, 3, 2, 8, 2 });
        }

        private DashPattern DashPattern8()
        {
            return new DashPattern("", new List<double> { 7, 7, 3, 3 });
        }

        private DashPattern DashPattern17()
        {
            return new DashPattern("", new List<double> { 10, 6, 2, 6 });
        }

        private DashPattern DashPattern18()
        {
            return new DashPattern("", new List<double> { 4, 10, 4, 10 });
        }

        private DashPattern DashPattern19()
        {
            return new DashPattern("", new List<double> { 4, 2, 6, 6, 2, 6 });
        }

        private DashPattern DashPatternStarterLeft()
        {
            return new DashPattern("", new List<double> { 2, 2, 4, 2, 2, 8 });
        }

        private DashPattern DashPattern20()
        {
            return new DashPattern("", new List<double> { 6, 6, 4, 6, 2, 6 });
        }

        private DashPattern DashPatternArrows()
        {
            return new DashPattern("", new List<double> { 6, 2, 2, 4, 2, 6, 2 });
        }
    }
}
