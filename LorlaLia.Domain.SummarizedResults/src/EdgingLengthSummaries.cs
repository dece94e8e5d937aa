/*
 * Keeps a running total of edging per material UID, with at most one summary entry per UID. Add
 * finds the entry for a UID, creating and appending it on first use, then adds to its length and
 * quantity. Get and GetQuantity read those totals back, and Clear empties the list so one instance
 * can be refilled.
 */
namespace LorlaLia.Domain.SummarizedResults
{
    using System.Collections.Generic;
    using System.Linq;
    using Domain.Materials.Interfaces;
    using Interfaces;

    public class EdgingLengthSummaries : IEdgingLengthSummaries
    {
        /// <summary>
        /// Entries are kept in the order each UID was first added; Add keeps this list to one entry
        /// per UID.
        /// </summary>
        private readonly List<EdgingLengthSummary> _list;

        public EdgingLengthSummaries()
        {
            _list = new List<EdgingLengthSummary>();
        }

        public IEnumerable<IEdgingLengthSummary> Edgings
        {
            get { return _list; }
        }

        /// <summary>
        /// Gets the specified edging item, or throws if it's not found
        /// </summary>
        public IEdgingLengthSummary Get(string uid)
        {
            // The lookup compares UIDs exactly, so the same material under different casing gives
            // separate entries.
            var ret = getMatching(uid);
            if (ret == null) throw new UnrecognizedUIDException();
            return ret;
        }

        /// <summary>
        /// Gets the specified edging item quantity, or 0 if it's not found
        /// </summary>
        public double GetQuantity(string uid)
        {
            // This sums over every matching entry instead of using getMatching, so a UID with no
            // entry gives 0 instead of an exception.
            var items = _list.Where(item => item.MaterialUid == uid);
            var ret = items.Sum(item => item.Quantity);
            return ret;
        }

        public void Add(string uid, double length, double quantity)
        {
            var item = getMatching(uid);
            if (item == null)
            {
                // New entries start at zero length and quantity, so the AddTo call below sets
                // their first values.
                item = new EdgingLengthSummary(uid);
                _list.Add(item);
            }
            // AddTo adds length times quantity to Length and adds quantity to Quantity; for
            // example Add("A", 2.5, 3) then Add("A", 1.0, 2) leaves "A" with Length 9.5 and
            // Quantity 5.
            item.AddTo(length, quantity);
        }

        private EdgingLengthSummary getMatching(string uid)
        {
            var item = _list.FirstOrDefault(edging => edging.MaterialUid == uid);
            return item;
        }

        /// <summary>
        /// Clear the EdgingLengthSummary list
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }
    }
}
