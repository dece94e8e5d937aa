/*
 * Wraps a list of panels kept in insertion order, with index access, an in-place sort and a lookup
 * by the generated id of each panel's linked input piece.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPanels : IOptimizedPanels
    {
        readonly List<IOptimizedPanel> _panels;

        public OptimizedPanels()
        {
            _panels = new List<IOptimizedPanel>();
        }

        public int Count()
        {
            return _panels.Count;
        }

        /// <summary>
        /// True if any panel's linked input piece has the given generated id; false on an empty
        /// list. Every panel needs a linked input piece for this check.
        /// </summary>
        public bool MatchExternalID(string externalPieceID)
        {
            return _panels.Any(_ => _.LinkedOptimizationInputPiece.GeneratedPanelUID == externalPieceID);
        }

        /// <summary>
        /// List.Sort is not stable, so panels that compare equal may change their relative order.
        /// </summary>
        public void Sort(System.Comparison<IOptimizedPanel> comparison)
        {
            _panels.Sort(comparison);
        }

        public IOptimizedPanel Get(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count() - 1.
            return _panels[index];
        }

        public void Clear()
        {
            _panels.Clear();
        }

        public void Add(IOptimizedPanel panel)
        {
            _panels.Add(panel);
        }

        public void AddRange(IOptimizedPanels panels)
        {
            // Appends the other collection's panels in the order it enumerates them.
            _panels.AddRange(panels);
        }

        public IEnumerator<IOptimizedPanel> GetEnumerator()
        {
            return _panels.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
