/*
 * Holds the edging material id for each of a panel's four edges, where an empty string means that
 * edge has no banding. UsedEdgingMaterialUIDs turns the four slots into the list of materials
 * actually used.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Optimize
{
    public class OptimizedPanelEdging : IOptimizedPanelEdging
    {
        /// <summary>
        /// Empty strings rather than null, so that UsedEdgingMaterialUIDs counts every edge of a
        /// default panel as unbanded.
        /// </summary>
        public OptimizedPanelEdging()
        {
            Length1MaterialUID = string.Empty;
            Length2MaterialUID = string.Empty;
            Width1MaterialUID = string.Empty;
            Width2MaterialUID = string.Empty;
        }

        /// <summary>
        /// The ids are stored as given; only string.Empty marks an edge as unbanded.
        /// </summary>
        public OptimizedPanelEdging(
            string length1Uid,
            string length2Uid,
            string width1Uid,
            string width2Uid)
        {
            Length1MaterialUID = length1Uid;
            Length2MaterialUID = length2Uid;
            Width1MaterialUID = width1Uid;
            Width2MaterialUID = width2Uid;
        }

        public string Width1MaterialUID { get; private set; }
        public string Width2MaterialUID { get; private set; }
        public string Length1MaterialUID { get; private set; }
        public string Length2MaterialUID { get; private set; }

        public IEnumerable<string> UsedEdgingMaterialUIDs
        {
            get
            {
                var materialUids = new List<string>();
                // Edges are checked in the order length 1, length 2, width 1, width 2, and empty
                // ones are skipped.
                if (Length1MaterialUID != string.Empty) materialUids.Add(Length1MaterialUID);
                if (Length2MaterialUID != string.Empty) materialUids.Add(Length2MaterialUID);
                if (Width1MaterialUID != string.Empty) materialUids.Add(Width1MaterialUID);
                if (Width2MaterialUID != string.Empty) materialUids.Add(Width2MaterialUID);

                // Repeats are removed, so one material on several edges is listed once: length 1
                // "A", length 2 "A", width 1 "B" and an empty width 2 give A and B.
                return materialUids.Distinct();
            }
        }
    }
}
