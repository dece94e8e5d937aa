/*
 * A list of placed panels with counting, indexed access, sorting, bulk adding and a lookup by
 * generated panel UID. It can be enumerated directly, so it can serve as the source for another
 * instance's AddRange.
 */
namespace LorlaLia.Optimize
{
    using global::Optimize.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class OptimizedPanels : IOptimizedPanels, IEnumerable<IOptimizedPanel>
    {
        private readonly List<IOptimizedPanel> optimizedPanels;

        public OptimizedPanels()
        {
            optimizedPanels = new List<IOptimizedPanel>();
        }

        public int Count()
        {
            return optimizedPanels.Count;
        }

        /// <summary>
        /// Compares against the GeneratedPanelUID of each panel's linked input piece. Returns false
        /// when the list is empty.
        /// </summary>
        public bool MatchExternalID(string externalPieceID)
        {
            return optimizedPanels.Any(
                x => x.LinkedOptimizationInputPiece.GeneratedPanelUID == externalPieceID);
        }

        /// <summary>
        /// List.Sort is not stable, so panels that the comparison treats as equal may change their
        /// order.
        /// </summary>
        public void Sort(System.Comparison<IOptimizedPanel> comparison)
        {
            optimizedPanels.Sort(comparison);
        }

        /// <summary>
        /// An index outside 0 to Count() - 1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public IOptimizedPanel Get(int index)
        {
            return optimizedPanels[index];
        }

        public void Clear()
        {
            optimizedPanels.Clear();
        }

        public void Add(IOptimizedPanel panel)
        {
            optimizedPanels.Add(panel);
        }

        /// <summary>
        /// The argument must also implement IEnumerable&lt;IOptimizedPanel&gt;, as this class does.
        /// Otherwise the cast throws InvalidCastException.
        /// </summary>
        public void AddRange(IOptimizedPanels panels)
        {
            optimizedPanels.AddRange((IEnumerable<IOptimizedPanel>)panels);
        }

        /// <summary>
        /// Hands back the list's own enumerator, so adding, clearing or sorting during a foreach
        /// throws InvalidOperationException.
        /// </summary>
        public IEnumerator<IOptimizedPanel> GetEnumerator()
        {
            return optimizedPanels.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
