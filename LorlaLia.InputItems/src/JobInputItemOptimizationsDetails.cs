/*
 * Keeps the layout optimisation details of each input item in one list and derives from it the
 * optimised sheets, with one sheet per sheet key. Details are added one at a time or in bulk and
 * are removed together by Reset. Enumerating the object and reading Details both go straight to
 * that same list.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.InputItems
{
    public class JobInputItemOptimizationsDetails : IJobInputItemOptimizationsDetails
    {
        private readonly List<IInputItemOptimizationLayoutDetails> _inputItemOptimizationLayoutDetails;

        public JobInputItemOptimizationsDetails()
        {
            _inputItemOptimizationLayoutDetails = new List<IInputItemOptimizationLayoutDetails>();
        }

        public IEnumerable<IUniqueOptimizedSheet> UniqueOptimizedSheets
        {
            get
            {
                // A new dictionary is built on every get, so the result reflects the details held
                // at the time of the call.
                var result = new Dictionary<string,IUniqueOptimizedSheet>();

                // The Where filter runs lazily during the foreach, so ContainsKey sees keys added
                // in earlier passes and the first sheet for each key wins. For example, details
                // with sheet keys A, B, A give two sheets: the first A and B. Without the filter,
                // the second A would make Add throw.
                foreach (var item in _inputItemOptimizationLayoutDetails.Where(cde => !result.ContainsKey(cde.UniqueOptimizedSheet.Key)))
                {
                    result.Add(item.UniqueOptimizedSheet.Key, item.UniqueOptimizedSheet);
                }

                return result.Values;
            }
        }

        public void AddRange(IEnumerable<IInputItemOptimizationLayoutDetails> inputItemOptimizationLayoutDetails)
        {
            _inputItemOptimizationLayoutDetails.AddRange(inputItemOptimizationLayoutDetails);
        }

        public void AddOptimizationDetails(IInputItemOptimizationLayoutDetails inputItemOptimizationLayoutDetails)
        {
            _inputItemOptimizationLayoutDetails.Add(inputItemOptimizationLayoutDetails);
        }

        /// <summary>
        /// This returns the list itself, not a copy, so callers see later adds and a Reset.
        /// </summary>
        public IEnumerable<IInputItemOptimizationLayoutDetails> Details { get { return _inputItemOptimizationLayoutDetails; } }

        public void Reset()
        {
            _inputItemOptimizationLayoutDetails.Clear();
        }

        public IEnumerator<IInputItemOptimizationLayoutDetails> GetEnumerator()
        {
            return _inputItemOptimizationLayoutDetails.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
